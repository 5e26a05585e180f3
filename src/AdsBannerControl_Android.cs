/*
 * Chooses, loads and shows banner and interstitial ads on Android, rotating among three networks
 * (MiMob, BaiduMob, GdtMob) by per-network shares read from cached JSON settings. Start reads the
 * shares and then calls AdvsSettingInit. That call advances counters kept in GlobalVariable, picks
 * the current network for each ad kind, and creates that network's banner and interstitial.
 * ShowNormalAd, DestroyNormalAd and ShowInterstitialAd later dispatch to whichever network that
 * choice left selected, so they depend on AdvsSettingInit having run. Every settings lookup goes
 * through GetKeyValue, which parses the PlayerPrefs string and falls back to a bundled resource.
 * The GG key gates all ads and the TC key gates interstitials.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Text;

public class AdsBannerControl_Android : MonoBehaviour
{
	/// <summary>
	/// Inspector choice that AdvsSettingInit maps onto the Google anchor and onto each of the two
	/// SDK position enums; upper choices map to the Top values, lower ones to the plain Left,
	/// Middle and Right values.
	/// </summary>
	public enum NormalBannerPosition{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleCenter,
		LowerLeft,
		LowerCenter,
		LowerRight
	}
	public NormalBannerPosition normalBannerPosit;
	public bool canShowInterstitialAds;
	private bool IsInterstisialsAdReady=false;

	private int googleBannerId;
	public bool canShowBanner = true;

	/// <summary>
	/// Holds UpperCenter until AdvsSettingInit overwrites it; AdvsSettingInit returns early when GG
	/// is off, and then no position is set.
	/// </summary>
	private TextAnchor googleAdsPosi = TextAnchor.UpperCenter;
	private BaiduMobAdPosition baiduMobAdsPosi;
	private GDTMobAdPosition gdtMobAdsPosi;

	private GoogleMobileAdBanner admobBannerView;
	private GoogleMobileAdBanner admobInterstitial;
	private bool IsAdmobInterstisialsAdReady;

	//baidumob
	string BaiduMob_ID="YOUR_BAIDU_APP_ID";
	string BaiduMob_AppSpec="YOUR_BAIDU_APP_SPEC";
	string BaiduMob_PlaceBanner1="YOUR_BAIDU_BANNER_ID";
	string BaiduMob_PlaceBanner2="YOUR_BAIDU_INTERSTITIAL_ID";

	//GDT广点通
	string GDT_Banner1="YOUR_GDT_BANNER_ID";
	string GDT_Banner2="YOUR_GDT_INTERSTITIAL_ID";
	
	//GDT Setting
	string GDT_Appkey="YOUR_GDT_APP_ID";

	//Mi Settings
	string Mi_AppId="YOUR_MI_APP_ID";
	string Mi_Banner1="YOUR_MI_BANNER_ID";
	string Mi_Banner2="YOUR_MI_INTERSTITIAL_ID";

	//banner rate keys in the app config
	const string Banner_Admob = "banner_admob";
	const string Banner_BaiduMob = "b_baidu";
	const string Banner_GDT = "b_gdt";
	const string Banner_Mi = "b_mi";
	/// <summary>
	/// These 50s are only placeholders, because Start replaces every share before AdvsSettingInit
	/// compares the shared counters against them.
	/// </summary>
	int normalAds_Mi=50;
	int normalAds_GDT=50;
	int normalAds_Baidu=50;




	//interstitial rate keys in the app config
	const string Interstisial_Admob = "interstisial_admob";
	const string Interstisial_BaiduMob = "i_baidu";
	const string Interstisial_GDTMob = "i_gdt";
	const string Interstisial_Mi = "i_mi";
	int interstisialsAds_Mi=50;
	int interstisialsAds_GDT=50;
	int interstisialsAds_Baidu=50;



	void Start () 
	{
		Debug.Log ("AppChannel_Android:" + GlobalVariable_Android.appChannel);

		//setting the rate
		normalAds_Mi = GetAdsShowRate (Banner_Mi);
		Debug.Log ("normalAds_Mi:" + normalAds_Mi);
		normalAds_GDT = GetAdsShowRate (Banner_GDT);
		Debug.Log ("normalAds_GDT:" + normalAds_GDT);
		normalAds_Baidu = GetAdsShowRate (Banner_BaiduMob);
		Debug.Log ("normalAds_Baidu:" + normalAds_Baidu);

		interstisialsAds_Mi = GetAdsShowRate (Interstisial_Mi);
		Debug.Log ("interstisialsAds_Mi:" + interstisialsAds_Mi);
		interstisialsAds_GDT = GetAdsShowRate (Interstisial_GDTMob);
		Debug.Log ("interstisialsAds_GDT:" + interstisialsAds_GDT);
		interstisialsAds_Baidu = GetAdsShowRate (Interstisial_BaiduMob);
		Debug.Log ("interstisialsAds_Baidu:" + interstisialsAds_Baidu);


		// The object gets a fixed name so that other code can reach it by name; the
		// string-argument handlers below take the single string that such name-based messages
		// carry.
		this.gameObject.name="BannerControl";
		canShowInterstitialAds = true;

		Debug.Log ("=====================:");
		// The Inspector value is overwritten here, so interstitials depend only on the TC setting.
		if(!CanInterstitialAd())
		{
			canShowInterstitialAds=false;
			Debug.Log("canShowInterstitialAds is false");
		}

		// The backdrop is scaled to the screen shape: 2 by 2.2 at 3:2, 1.65 by 1.9 at 16:9, and 1
		// by 1 otherwise.
		GameObject adsBannerBg=GameObject.Find("AdsBannerBg");
		if(adsBannerBg)
		{
			if(AspectRatios.GetAspectRatio()==AspectRatio.Aspect3by2)
			{
				adsBannerBg.transform.localScale=new Vector3(2f,2.2f,1f);
			}
			else if(AspectRatios.GetAspectRatio()==AspectRatio.Aspect16by9)
			{
				adsBannerBg.transform.localScale=new Vector3(1.65f,1.9f,1f);
			}
			else
			{
				adsBannerBg.transform.localScale=new Vector3(1f,1f,1f);
			}
		}

		AdvsSettingInit ();
		ShowNormalAd ();
		// This check must follow AdvsSettingInit, which may switch normalAdsMobType. The backdrop
		// stays visible only for a MiMob banner with banners and GG both on.
		if(adsBannerBg)
		{
			if(!canShowBanner || !GetAdsOpen() || GlobalVariable.normalAdsMobType!=GlobalVariable.NormalAdsMobType.MiMob )
			{
				adsBannerBg.SetActive(false);
			}
		}
	}
	
	#region Ads lifecycle events

	/// <summary>
	/// These Google handlers only log, except HandleInterstitialLoaded, which sets
	/// IsAdmobInterstisialsAdReady.
	/// </summary>
	public void HandleAdLoaded()
	{
		MonoBehaviour.print("Admob HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad() 
	{
		MonoBehaviour.print(
			"Admob HandleFailedToReceiveAd event received with message: ");
	}
	
	public void HandleAdOpened()
	{
		MonoBehaviour.print("Admob HandleAdOpened event received");

	}
	
	void HandleAdClosing()
	{
		MonoBehaviour.print("Admob HandleAdClosing event received");
	}
	
	public void HandleAdClosed() 
	{
		MonoBehaviour.print("Admob HandleAdClosed event received");

	}
	
	public void HandleAdLeftApplication() 
	{
		MonoBehaviour.print("Admob HandleAdLeftApplication event received");
	}

	//Interstitial events

	public void HandleInterstitialLoaded() 
	{
		IsAdmobInterstisialsAdReady=true;
		MonoBehaviour.print("Admob HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad()
	{
		MonoBehaviour.print("Admob HandleInterstitialFailedToLoad event");
	}
	
	public void HandleInterstitialOpened()
	{
		MonoBehaviour.print("Admob HandleInterstitialOpened event received");
	}
	
	public void HandleInterstitialClosed() 
	{
		MonoBehaviour.print("Admob HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication()
	{
		MonoBehaviour.print("Admob HandleInterstitialLeftApplication event received");
	}

	#endregion

	void baiduInterstitialFailToLoadAd(string empty)
	{
		Debug.Log ("baiduInterstitialFailToLoadAd");
	}
	void baiduInterstitialFailPresentScreen(string empty)
	{
		Debug.Log ("baiduInterstitialFailPresentScreen");
	}

	private bool canShowMi=false;
	/// <summary>
	/// When a GdtMob interstitial fails, a MiMob one is loaded instead. canShowMi stays set for the
	/// life of this component, so later failures don't load again, and ShowInterstitialAd then
	/// always asks MiMob.
	/// </summary>
	void GdtInterstitialFailToLoadAd(string empty)
	{
		Debug.Log ("GdtInterstitialFailToLoadAd - Create MiMob");
		if (canShowMi) 
		{
			return;			
		}
		canShowMi=true;
		CreateInterstitialAd_Mimob ();
	}

	private bool canShowGDT=false;
	/// <summary>
	/// Mirror of the handler above: a MiMob failure loads GdtMob once, and canShowGDT then takes
	/// precedence in ShowInterstitialAd.
	/// </summary>
	void MiInterstitialFailToLoadAd(string empty)
	{
		Debug.Log ("MiInterstitialFailToLoadAd - Create GDTMob");
		if (canShowGDT) 
		{
			return;			
		}
		canShowGDT=true;
		CreateInterstitialAd_GDTmob ();
	}


	//=============Set the Ads type
	void AdvsSettingInit()
	{
		// With GG off, nothing is created and neither rotation counter advances.
		if (!GetAdsOpen ()) 
		{
			return;
		}

		//Set the Ads position
		if(normalBannerPosit==NormalBannerPosition.LowerCenter)
		{
			googleAdsPosi=TextAnchor.LowerCenter;
			baiduMobAdsPosi=BaiduMobAdPosition.Middle;
			gdtMobAdsPosi=GDTMobAdPosition.Middle;
		}
		else if(normalBannerPosit==NormalBannerPosition.LowerLeft)
		{
			googleAdsPosi=TextAnchor.LowerLeft;
			baiduMobAdsPosi=BaiduMobAdPosition.Left;
			gdtMobAdsPosi=GDTMobAdPosition.Left;
		}
		else if(normalBannerPosit==NormalBannerPosition.LowerRight)
		{
			googleAdsPosi=TextAnchor.LowerRight;
			baiduMobAdsPosi=BaiduMobAdPosition.Right;
			gdtMobAdsPosi=GDTMobAdPosition.Right;
		}
		else if(normalBannerPosit==NormalBannerPosition.MiddleCenter)
		{
			googleAdsPosi=TextAnchor.MiddleCenter;
			baiduMobAdsPosi=BaiduMobAdPosition.Center;
			gdtMobAdsPosi=GDTMobAdPosition.Center;
		}
		else if(normalBannerPosit==NormalBannerPosition.UpperLeft)
		{
			googleAdsPosi=TextAnchor.UpperLeft;
			baiduMobAdsPosi=BaiduMobAdPosition.TopLeft;
			gdtMobAdsPosi=GDTMobAdPosition.TopLeft;
		}
		else if(normalBannerPosit==NormalBannerPosition.UpperRight)
		{
			googleAdsPosi=TextAnchor.UpperRight;
			baiduMobAdsPosi=BaiduMobAdPosition.TopRight;
			gdtMobAdsPosi=GDTMobAdPosition.TopRight;
		}
		else if(normalBannerPosit==NormalBannerPosition.UpperCenter)
		{
			googleAdsPosi=TextAnchor.UpperCenter;
			baiduMobAdsPosi=BaiduMobAdPosition.TopMiddle;
			gdtMobAdsPosi=GDTMobAdPosition.TopMiddle;
		}
		else
		{
			googleAdsPosi=TextAnchor.UpperCenter;
			baiduMobAdsPosi=BaiduMobAdPosition.TopMiddle;
			gdtMobAdsPosi=GDTMobAdPosition.TopMiddle;
		}

		//Set the show Ads percent Start
		GlobalVariable.showNoramlAdsCount++;

		// The counter rises once per call. Example: with normalAds_Mi 3, MiMob serves while the
		// count is 1, 2 and 3; on the fourth call the count is 4, which exceeds 3, so BaiduMob
		// takes over with the count reset to 1.
		if (GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.MiMob
			&& GlobalVariable.showNoramlAdsCount>normalAds_Mi) 
		{
			GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.BaiduMob;
			GlobalVariable.showNoramlAdsCount=1;
			Debug.Log("====1 switch baidumob====");
		}
		
		// The checks run in sequence within one call, so a zero share passes straight on. If Mi
		// has just handed over and normalAds_Baidu is 0, the count of 1 already exceeds 0 and
		// GdtMob is chosen in the same call.
		if (GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.BaiduMob
			&& GlobalVariable.showNoramlAdsCount>normalAds_Baidu) 
		{
			GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.GdtMob;
			GlobalVariable.showNoramlAdsCount=1;				
			Debug.Log("====2 switch Gdtmob====");

			// With both Baidu and GDT shares at 0, the turn goes back to MiMob rather than landing
			// on a network that has no share.
			if(normalAds_Baidu==0 && normalAds_GDT==0)
			{
				GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.MiMob;
				GlobalVariable.showNoramlAdsCount=1;				
				Debug.Log("====3 switch MiMob====");
			}
		}
		
		if (GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.GdtMob
			&& GlobalVariable.showNoramlAdsCount>normalAds_GDT) 
		{
			GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.MiMob;
			GlobalVariable.showNoramlAdsCount=1;		
			Debug.Log("====4 switch MiMob====");

			// These branches keep a network with share 0 from being chosen: if only GDT or only
			// Baidu has a share it stays current, and with no Mi share Baidu follows GDT.
			if(normalAds_Mi==0 && normalAds_Baidu==0)
			{
				GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.GdtMob;
				GlobalVariable.showNoramlAdsCount=1;		
				Debug.Log("====5 switch GdtMob====");
			}
			else if(normalAds_Mi==0 && normalAds_GDT==0)
			{
				GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.BaiduMob;
				GlobalVariable.showNoramlAdsCount=1;
				Debug.Log("====6 switch BaiduMob====");
			}
			else if(normalAds_Mi==0 && normalAds_Baidu>0 && normalAds_GDT>0)
			{
				GlobalVariable.normalAdsMobType=GlobalVariable.NormalAdsMobType.BaiduMob;
				GlobalVariable.showNoramlAdsCount=1;
				Debug.Log("====7 switch BaiduMob====");
			}
		}
		//Set the show Ads percent End

		MiMobBingingAndroid.InitAds(Mi_AppId);
		// MiMob is initialised whichever network was picked, before that network's banner is
		// created.
		if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.BaiduMob)
		{
			CreateNormalBanner_Baidumob();
		}
		else if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.MiMob)
		{
			Debug.Log("CreateNormalBanner_MImob()");
			CreateNormalBanner_Mimob();
		}
		else
		{
			Debug.Log("CreateNormalBanner_GDTmob()");
			CreateNormalBanner_GDTmob();
		}

		//Interstitial
		if(canShowInterstitialAds)
		{
			//Set the show fullscreen Ads percent Start			
			GlobalVariable.showInterstitialAdsCount++;
			Debug.Log("====showInterstitialAdsCount====: "+GlobalVariable.showInterstitialAdsCount);

			// Interstitial rotation follows the same order, counters and zero-share rules as the
			// banner rotation. Its counter advances only while TC allows interstitials.
			if (GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.MiMob
				&& GlobalVariable.showInterstitialAdsCount>interstisialsAds_Mi) 
			{
				GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.BaiduMob;
				GlobalVariable.showInterstitialAdsCount=1;				
				Debug.Log("====1 switch InterstitialAds baidumob====");
			}
			
			if (GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.BaiduMob
				&& GlobalVariable.showInterstitialAdsCount>interstisialsAds_Baidu) 
			{
				GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.GdtMob;
				GlobalVariable.showInterstitialAdsCount=1;				
				Debug.Log("====2 switch  InterstitialAds  GDTMob====");

				if(interstisialsAds_Baidu==0 && interstisialsAds_GDT==0)
				{
					GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.MiMob;
					GlobalVariable.showInterstitialAdsCount=1;				
					Debug.Log("====3 switch InterstitialAds MiMob====");
				}
			}

			if (GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.GdtMob
				&& GlobalVariable.showInterstitialAdsCount>interstisialsAds_GDT) 
			{
				GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.MiMob;
				GlobalVariable.showInterstitialAdsCount=1;				
				Debug.Log("====4 switch  InterstitialAds  mimob====");

				if(interstisialsAds_Mi==0 && interstisialsAds_Baidu==0)
				{
					GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.GdtMob;
					GlobalVariable.showInterstitialAdsCount=1;				
					Debug.Log("====5 switch InterstitialAds GDTmob====");
				}
				else if(interstisialsAds_Mi==0 && interstisialsAds_GDT==0)
				{
					GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.BaiduMob;
					GlobalVariable.showInterstitialAdsCount=1;
					Debug.Log("====6 switch InterstitialAds baidumob====");
				}
				else if(interstisialsAds_Mi==0 && interstisialsAds_Baidu>0 && interstisialsAds_GDT>0)
				{
					GlobalVariable.interstitialAdsType=GlobalVariable.InterstitialAdsType.BaiduMob;
					GlobalVariable.showInterstitialAdsCount=1;
					Debug.Log("====7 switch InterstitialAds baidumob====");
				}
			}
			//Set the show fullscreen Ads percent End

			if(canShowInterstitialAds)
			{
				

				// Only the chosen network's interstitial is prepared here; ShowInterstitialAd
				// later asks that same network unless a failure handler has switched it.
				if(GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.BaiduMob)
				{
					CreateInterstitialAd_Baidumob();
				}
				else if(GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.MiMob)
				{
					CreateInterstitialAd_Mimob();
				}
				else
				{
					CreateInterstitialAd_GDTmob();
				}
			}
		}
	}
	
	#region Normal Ads

	void CreateNormalBanner_Admob()
	{
		if(!canShowBanner)
		{
			return;
		}
		admobBannerView = GoogleMobileAd.CreateAdBanner(googleAdsPosi, GADBannerSize.BANNER);
	}

	//广告上线之后普通API
	void CreateNormalBanner_Baidumob()
	{
		// Creation, showing and destroying are all gated by canShowBanner, so turning it off
		// suppresses every banner call.
		if(!canShowBanner)
		{
			return;
		}

		//正式的广告
		BaiduMobBindingAndroid.InitBannerAd (BaiduMob_ID,BaiduMob_AppSpec,baiduMobAdsPosi,BaiduMob_PlaceBanner1);
	}

	void CreateNormalBanner_GDTmob()
	{
		if(!canShowBanner)
		{
			return;
		}

		//正式的广告
		GDTMobBingingAndroid.InitBannerAd (GDT_Appkey,GDT_Banner1,gdtMobAdsPosi);		
	}

	void CreateNormalBanner_Mimob()
	{
		if(!canShowBanner)
		{
			return;
		}
		
		//正式的广告
		MiMobBingingAndroid.InitBannerAd (Mi_AppId,Mi_Banner1,gdtMobAdsPosi);		
	}

	/// <summary>
	/// Destroy acts on the network that normalAdsMobType currently names, so it must run before a
	/// later AdvsSettingInit changes that choice.
	/// </summary>
	public void DestroyNormalAd()
	{
		if (!GetAdsOpen ()) 
		{
			return;
		}

		if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.BaiduMob)
		{
			//stop show ads
			if(canShowBanner)
			{
				BaiduMobBindingAndroid.DestroyBanner();
			}
		}		
		else if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.MiMob)
		{
			//stop show ads
			if(canShowBanner)
			{
				MiMobBingingAndroid.DestroyBanner();
			}
		}
		else
		{
			//stop show ads
			if(canShowBanner)
			{
				GDTMobBingingAndroid.DestroyBanner();
			}
		}
	}
	
	public void ShowNormalAd()
	{
		if (!GetAdsOpen ()) 
		{
			return;
		}

		if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.BaiduMob)
		{
			if(canShowBanner)
			{
				BaiduMobBindingAndroid.ShowBanner();
			}
		}
		else if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.MiMob)
		{
			if(canShowBanner)
			{
				MiMobBingingAndroid.ShowBanner();
			}
		}
		else
		{
			if(canShowBanner)
			{
				GDTMobBingingAndroid.ShowBanner();
			}
		}
	}
	
	public void HiddenNormalAd()
	{
		if (!GetAdsOpen ()) 
		{
			return;
		}

		if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.BaiduMob)
		{

		}
		else if(GlobalVariable.normalAdsMobType == GlobalVariable.NormalAdsMobType.MiMob)
		{

		}
	}
	#endregion
	#region Interstitial Ads

	public void ShowInterstitialAd()
	{
		if (!GetAdsOpen ()) 
		{
			return;
		}

		if(canShowInterstitialAds)
		{
			// Flags set by the failure handlers take precedence over the rotation. GDT is checked
			// first, so if both flags are set, GdtMob is asked.
			if(canShowGDT)
			{
				GDTMobBingingAndroid.ShowInterstitialAd();
				return;
			}
			if(canShowMi)
			{
				MiMobBingingAndroid.ShowInterstitialAd();
				return;
			}

			// Asks the one network that prepared the interstitial (interstitialAdsType).
			if(GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.BaiduMob)
			{
				BaiduMobBindingAndroid.ShowInterstitialAd();
			}
			else if(GlobalVariable.interstitialAdsType == GlobalVariable.InterstitialAdsType.MiMob)
			{
				MiMobBingingAndroid.ShowInterstitialAd();
			}
			else
			{
				GDTMobBingingAndroid.ShowInterstitialAd();
			}
		}
	}
	
	public void CreateInterstitialAd_Baidumob()
	{	
		//正式的广告
		BaiduMobBindingAndroid.InterstitialAdSetUp (BaiduMob_ID,BaiduMob_AppSpec,BaiduMob_PlaceBanner2);		
	}

	public void CreateInterstitialAd_GDTmob()
	{	
		//正式的广告
		GDTMobBingingAndroid.InterstitialAdSetUp (GDT_Appkey,GDT_Banner2);
	}

	public void CreateInterstitialAd_Mimob()
	{	
		//正式的广告
		MiMobBingingAndroid.InterstitialAdSetUp (Mi_AppId,Mi_Banner2);
	}


	void CreateInterstitialAd_Admob()
	{
		// The handlers are subscribed before the interstitial is started and loaded, so the loaded
		// event cannot arrive before HandleInterstitialLoaded is attached.
		GoogleMobileAd.OnInterstitialLoaded += HandleInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading += HandleInterstitialFailedToLoad;
		GoogleMobileAd.OnInterstitialOpened += HandleInterstitialOpened;
		GoogleMobileAd.OnInterstitialClosed += HandleInterstitialClosed;
		GoogleMobileAd.StartInterstitialAd();
		GoogleMobileAd.LoadInterstitialAd();
	}

	#endregion

	int GetAdsShowRate(string key)
	{
		// Missing or non-numeric values give 50, and numbers are clamped to 0–100. For example,
		// "150" gives 100, "-5" gives 0 and "abc" gives 50.
		string rate=string.Empty;
		string configData=PlayerPrefs.GetString("AppConfigData",string.Empty);
		rate=GetKeyValue(key,configData);
		
		if(rate==string.Empty || rate==null)
		{
			return 50;
		}
		else
		{
			int result;
			if(!int.TryParse(rate,out result))
			{
				return 50;
			}
			if(result<0)
			{
				result=0;
			}
			if(result>100)
			{
				result=100;
			}

			return result;
		}		
	}

	public bool GetAdsOpen()
	{
		// Ads are off only when GG is missing, empty or "0". Any other value, not just "1", turns
		// them on.
		string gg=string.Empty;
		string configData=PlayerPrefs.GetString("AppConfigData",string.Empty);
		gg=GetKeyValue("GG",configData);
		
		if(gg==string.Empty || gg==null)
		{
			return false;
		}
		
		if(gg=="0")
		{
			return false;
		}
		else if(gg=="1")
		{
			Debug.Log("Can Show Ads");
			return true;
		}
		else
		{
			return true;
		}
	}

	public bool CanInterstitialAd()
	{
		// Same rule as GetAdsOpen applied to TC: missing, empty or "0" disables interstitials, and
		// anything else enables them.
		string tc=string.Empty;
		string configData=PlayerPrefs.GetString("AppConfigData",string.Empty);
		tc=GetKeyValue("TC",configData);
		
		if(tc==string.Empty || tc==null)
		{
			Debug.Log("Can not Show Inter Ads");
			return false;
		}
		if(tc=="0")
		{
			Debug.Log("Can not Show Inter Ads");
			return false;
		}
		else if(tc=="1")
		{
			Debug.Log("Can Show Inter Ads");
			return true;
		}
		else
		{
			Debug.Log("Can Show Inter Ads");
			return true;
		}
	}
	
	//get the json string value by key s
	string GetKeyValue(string skey,string input)
	{
		// Returns the key's value as text, or an empty string when the key is absent. An empty
		// string is also what the callers treat as "use the default".
		string result=string.Empty;
		try
		{
			Hashtable item = MiniJsonExtensions.hashtableFromJson(input);
			if(item.ContainsKey(skey))
			{
				result=item[skey].ToString();
			}
		}
		catch
		{
			// If parsing or the lookup on the cached settings throws, the bundled configData text
			// asset is parsed instead. Exceptions raised inside this fallback are not caught.
			string _configData=Resources.Load("configData").ToString();
			Debug.Log("local configData:"+_configData);
			Hashtable item = MiniJsonExtensions.hashtableFromJson(_configData);
			if(item.ContainsKey(skey))
			{
				result=item[skey].ToString();
			}
		}
		
		
		return result;	
	}
}
