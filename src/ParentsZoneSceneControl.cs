/*
 * Runs a parents' area screen that shows a remote page in a native web view and drives an in-app
 * purchase flow. Awake builds the page address from language, platform and app id and loads it.
 * The page can send messages asking the app to open links or a store page. Local banners appear
 * only if the load fails. A purchase goes through a confirm dialog, a network and payments check,
 * a store load and a buy-or-restore choice. Store callbacks then mark the product unlocked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

using SA.IOSNative.StoreKit;

public class ParentsZoneSceneControl : MonoBehaviour
{
		public bool canShowWebView = true;
		public GameObject title;
		public GameObject appDecs;
		public GameObject bannersObj;
		public GameObject weChat;
		public GameObject removeAdsBtn;
		public string backToSceneName = "Home";

		/// <summary>
		/// Raised whenever a product is reported purchased, restored or verified, and reset to
		/// false in Start.
		/// </summary>
		private bool canCheckUnLock = false;

		//Native WebView Management
		private UniWebView _webView;
		private string _errorMessage;
				

		void Awake ()
		{
				if (canShowWebView) {
						_webView = GetComponent<UniWebView> ();
						_webView.OnReceivedMessage += OnReceivedMessage;
						_webView.OnLoadComplete += OnLoadComplete;
						_webView.OnWebViewShouldClose += OnWebViewShouldClose;
						_webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
		
						string language_Suffix = GlobalVariable.GetOSLanguageSuffix ();
						string url = GlobalVariable.GetParentsZoneWebLink ();
						// Hyphens are stripped from the language suffix before it is sent, so
						// "zh-Hant" would go out as "zhHant".
						url += "index.php?c=parentsZone&m=home&ln=" + language_Suffix.Replace ("-" , string.Empty);
						url += "&os=ipad";
						url += "&appId=" + GlobalVariable.AppleAppId;
						
						_webView.url = url;
						_webView.Load ();
						_errorMessage = null;
				}
		}
		
		void Start ()
		{
				SwitchLanguageForObjects ();
				
				// Outside the "sc" language, the WeChat button's visibility follows a global flag.
				// In "sc" its scene state is left as is, and a missing button is tolerated.
				if (GlobalVariable.GetDeviceOSLanguage() != "sc" &&  weChat != null) {
					weChat.SetActive(GlobalVariable.GetOpenWeChatFlag());
				}

				// These are static events. They are removed in OnDisable, so a screen that is gone
				// stops receiving store callbacks.
				PaymentManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
				PaymentManager.OnTransactionComplete += OnTransactionComplete;
				PaymentManager.OnRestoreComplete += OnRestoreComplete;
				PaymentManager.OnVerificationComplete += HandleOnVerificationComplete;
				canCheckUnLock = false;
		}
		
		void Update ()
		{
				if (canCheckUnLock) {
						
				}
		}
		
		/// <summary>
		/// On success the fallback banners are hidden and the web view is shown without a fade. On
		/// failure the banners take its place and the error text is kept.
		/// </summary>
		void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
				if (success) {
						bannersObj.SetActive(false);
						webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
				} else {
						Debug.Log("Something wrong in webview loading: " + errorMessage);
						_errorMessage = errorMessage;
						bannersObj.SetActive(true);
				}
		}
		
		/// <summary>
		/// Dispatches on message path. goToUrl opens the uri over http, goToUrls over https, and
		/// goToAppStore opens the store page for the given app id. Values arrive without a scheme,
		/// an empty value does nothing, and other paths are ignored.
		/// </summary>
		void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
				Debug.Log(message.rawMessage);
				if (string.Equals(message.path, "goToUrl"))  {
						string url = message.args["uri"];
						Debug.Log("url:" + url);
						if (url != string.Empty) {
								Application.OpenURL("http://" + url);
						}
				}
				
				if (string.Equals(message.path, "goToUrls"))  {
						string url = message.args["uri"];
						Debug.Log("url:" + url);
						if (url != string.Empty) {
								Application.OpenURL("https://" + url);
						}
				}
				
				if (string.Equals(message.path, "goToAppStore"))  {
						string appId = message.args["appId"];
						Debug.Log("appId:" + appId);
						if (appId != string.Empty) {
								Application.OpenURL("itms-apps://itunes.com/app/id"+appId);
						}
				}
				
		}
		
		void OnEvalJavaScriptFinished(UniWebView webView, string result) {
				Debug.Log("js result: " + result);
		}
		
		/// <summary>
		/// Allows closing only for the web view this screen owns, and forgets it so later calls
		/// skip it.
		/// </summary>
		bool OnWebViewShouldClose(UniWebView webView) {
				if (webView == _webView) {
						_webView = null;
						return true;
				}
				return false;
		}

		void SwitchLanguageForObjects ()
		{
				GameUtility.changeTK2dSpriteImage (appDecs, "decs" + GlobalVariable.GetOSLanguageSuffix ());
				GameUtility.changeTK2dSpriteImage (title, "title" + GlobalVariable.GetOSLanguageSuffix ());
		}

		/// <summary>
		/// Hides and releases the web view before leaving, then loads backToSceneName through the
		/// shared scene manager with a fade transition prefab.
		/// </summary>
		void OnBack ()
		{
				if (canShowWebView && _webView != null) {
						_webView.Hide (false, UniWebViewTransitionEdge.None, 0.4f, null);
						Destroy (_webView);
						_webView.OnReceivedMessage -= OnReceivedMessage;
						_webView.OnLoadComplete -= OnLoadComplete;
						_webView.OnWebViewShouldClose -= OnWebViewShouldClose;
						_webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
						_webView = null;
				}
				
				SMSceneManager ssm = GameEnvironment.Instance.SceneManager;
				ssm.TransitionPrefab = "Transitions/SMFadeTransition";
				ssm.LoadScreen (backToSceneName);
		}

		void FeedBack ()
		{
				// set next sceneName
				GameUtility.GoToSceneName_NotAddSuffix ("Feedback");
		}

		void ReLoadPage ()
		{
				if (_webView != null) {
						_webView.Load ();
				}
		}

		void RateUs ()
		{
				string url = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=" + GlobalVariable.AppleAppId;
				url = "itms-apps://itunes.apple.com/app/id" + GlobalVariable.AppleAppId;
				print (url);
				Application.OpenURL (url);
		}
		
		void ShowMoreApps ()
		{
				Application.OpenURL ("itms-apps://itunes.com/apps/galrolix");
		}
		
		void GoToHomePage ()
		{
				Application.OpenURL ("http://www.galrolix.example");
		}
		
		private void Banner1Click ()
		{
				Application.OpenURL ("itms-apps://itunes.apple.com/app/idBANNER1_APP_ID");
		}
		
		private void Banner2Click ()
		{
				Application.OpenURL ("itms-apps://itunes.apple.com/app/idBANNER2_APP_ID");
		}

		/// <summary>
		/// Status 0 unlocks the main product id rather than the id in the response. Whatever the
		/// status, it is shown to the user first.
		/// </summary>
		void HandleOnVerificationComplete (VerificationResponse response)
		{
				IOSNativePopUpManager.showMessage ("Verification", "Transaction verification status: " + response.Status.ToString ());

				if (response.Status == 0) {
						UnlockProducts (GlobalVariable.IAP_ProductId1);
				}
				Debug.Log ("ORIGINAL JSON: " + response.OriginalJSON);
		}
		
		/// <summary>
		/// Purchased and restored both unlock the reported product, deferred waits silently, and a
		/// failure is logged and shown in a dialog. The progress dialog is hidden whatever the
		/// state.
		/// </summary>
		void OnTransactionComplete (PurchaseResult result)
		{

				Debug.Log ("OnTransactionComplete: " + result.ProductIdentifier);
				Debug.Log ("OnTransactionComplete: state: " + result.State);	
				switch (result.State) {
				case PurchaseState.Purchased:			
						UnlockProducts (result.ProductIdentifier);
						break;

				case PurchaseState.Restored:
						UnlockProducts (result.ProductIdentifier);
						break;

				case PurchaseState.Deferred:
						//Do nothing
						break;
			
				case PurchaseState.Failed:
						Debug.Log ("Transaction failed with error, code: " + result.Error.Code);
						Debug.Log ("Transaction failed with error, description: " + result.Error.Message);
						break;
				}
		
				NativeDialogs.Instance.HideProgressDialog ();
				if (result.State == PurchaseState.Failed) {
						NativeDialogs.Instance.ShowMessageBox ("Transaction Failed", "Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Message, new string[] { "Ok" }, false, delegate(string b) {

						});
				} else {
						Debug.Log ("Store Kit Response:product " + result.ProductIdentifier + " state: " + result.State.ToString ());
				}
		}

		/// <summary>
		/// Records an unlock only by logging the id and raising canCheckUnLock; the id itself is
		/// not stored.
		/// </summary>
		private void UnlockProducts (string productIdentifier)
		{
				Debug.Log ("purchased product: " + productIdentifier);
				canCheckUnLock = true;
		}
		
		/// <summary>
		/// A successful restore unlocks the main product id whatever purchases came back. A failure
		/// shows the error code and message.
		/// </summary>
		private void OnRestoreComplete (RestoreResult res)
		{
				NativeDialogs.Instance.HideProgressDialog ();
				
				if (res.IsSucceeded) {
						Debug.Log ("restoreTransactionsFinished");
						UnlockProducts (GlobalVariable.IAP_ProductId1);
						canCheckUnLock = true;
				} else {
						Debug.Log ("restoreTransactionsFailed: " + "Error: " + res.Error.Code + " " + res.Error.Message);
						NativeDialogs.Instance.ShowMessageBox ("Error: " + res.Error.Code, res.Error.Message, new string[] { "Ok" }, false, delegate(string b) {

						});
				}
		}
		
		/// <summary>
		/// Offers three localized choices: buy the main product, or restore purchases, each showing
		/// a progress dialog that the matching store callback hides. The third choice only logs.
		/// Buttons are matched by their text.
		/// </summary>
		private void ShowBuyInfo (string price)
		{
				Debug.Log ("ShowBuyInfo");
				string title = GameUtility.LocalizedString ("purchaseTitle") + " " + price;
				string btn1 = GameUtility.LocalizedString ("btn1");
				string btn2 = GameUtility.LocalizedString ("btn2");
				string btn3 = GameUtility.LocalizedString ("btn3");
				
				NativeDialogs.Instance.ShowMessageBox (
			title,
			string.Empty,
			new string[] { btn1, btn2, btn3 },
			false,
			delegate(string b) {
						Debug.Log (b);
						if (b == btn1) {
								PaymentManager.Instance.BuyProduct (GlobalVariable.IAP_ProductId1);				
								NativeDialogs.Instance.ShowProgressDialog ("in the process of purchasing", string.Empty);
			
						} else if (b == btn2) {
								PaymentManager.Instance.RestorePurchases ();
								NativeDialogs.Instance.ShowProgressDialog ("restoring...", string.Empty);
			
						} else if (b == btn3) {
								Debug.Log (b);
						}
				}
			);
				
		}
		
		/// <summary>
		/// Reached after LoadStore and closes its loading dialog. The price is taken from the last
		/// product listed, so "$" and 2.99 give "$2.99". With no products it stays empty.
		/// </summary>
		void OnStoreKitInitComplete (SA.Common.Models.Result result)
		{						
		
				NativeDialogs.Instance.HideProgressDialog ();
				if (result.IsSucceeded) {
						string price = string.Empty;
						foreach (Product tpl in PaymentManager.Instance.Products) {		
								price = tpl.CurrencySymbol + tpl.Price;
						}
						ShowBuyInfo (price);
				} else {
						NativeDialogs.Instance.ShowMessageBox ("StoreKit Init Failed", "Error code: " + result.Error.Code + "\n" + "Error description:" + result.Error.Message, new string[] { "Ok" }, false, delegate(string b) {

						});
				}
		}
		
		void LockAction ()
		{
				GameUtility.changeTK2dSpriteImage (removeAdsBtn, "RemoveAds" + GlobalVariable.GetOSLanguageSuffix ());
		}
		
		/// <summary>
		/// Start of the purchase flow. Only "Yes" continues, and with no network nothing further
		/// happens or is shown.
		/// </summary>
		public void ShowLockAction ()
		{
				Debug.Log ("Buy Tip");
				string title1 = GameUtility.LocalizedString ("title1");
				string title2 = GameUtility.LocalizedString ("title2");
				
				NativeDialogs.Instance.ShowMessageBox (title1, title2, new string[] { "No", "Yes" }, false, delegate(string b) {
						Debug.Log (b);
						if (b == "Yes") {
								CheckInternet ();
						}
				});
		}
		
		private void CheckInternet ()
		{
				if (Application.internetReachability != NetworkReachability.NotReachable) {
						CheckCanPayments ();
				}
		}
		
		/// <summary>
		/// The main product id is registered before the store loads so the init callback can list
		/// it. If purchases are disabled on the device, a localized alert is shown instead.
		/// </summary>
		private void CheckCanPayments ()
		{
				string message = string.Empty;
				if (PaymentManager.Instance.IsInAppPurchasesEnabled) {						
						PaymentManager.Instance.AddProductId (GlobalVariable.IAP_ProductId1);						
						PaymentManager.Instance.LoadStore ();
						message = GameUtility.LocalizedString("Loading Product Data");
						NativeDialogs.Instance.ShowProgressDialog (string.Empty, message);
			
				} else {
						message = GameUtility.LocalizedString ("alertText1");
						string title = GameUtility.LocalizedString ("alert");
						string close = GameUtility.LocalizedString ("close");
						NativeDialogs.Instance.ShowMessageBox (title, message, new string[] { close }, false, delegate(string b) {
					
						});
				}
		}

		void UnLockAction ()
		{
				GameUtility.changeTK2dSpriteImage (removeAdsBtn, "NoAds" + GlobalVariable.GetOSLanguageSuffix ());
		}
		
		/// <summary>
		/// Removes the same four handlers added in Start, so a disabled screen no longer reacts to
		/// later store events.
		/// </summary>
		void OnDisable ()
		{
				PaymentManager.OnStoreKitInitComplete -= OnStoreKitInitComplete;
				PaymentManager.OnTransactionComplete -= OnTransactionComplete;
				PaymentManager.OnRestoreComplete -= OnRestoreComplete;
				PaymentManager.OnVerificationComplete -= HandleOnVerificationComplete;
		}


}
