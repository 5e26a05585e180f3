using UnityEngine;
using Holoville.HOTween;
using UnityEngine.UI;

public class HomeScene : MonoBehaviour
{
	public GameObject lockIcon;
	public GameObject shareContrl;
	public GameObject shareObjects;
	public GameObject btnMap;
	public GameObject shoppingCart;
	public GameObject newIcon;
	public Camera cameraObject;

	private bool buttonHasClicked = false;
	private GameObject clone;
	public static bool IsHaveShareControlListen = false;

	// Use this for initialization
	void Awake()
 	{
		Debug.Log ("home Awake()1");
		// do once from first of all
		GlobalVariable.CheckUserOSLanguage ();
		GlobalVariable.GetUserSavedLanguage ();
		GameManager.Instance ().GetSoundOnOff ();

		GameUtility.GoToSceneName_NotAddSuffix("Home");
	}

    void Start()
    {
		#if UNITY_ANDROID && !UNITY_AMAZON
		Umeng.Analytics.StartWithAppKeyAndChannelId (GlobalVariable_Android.UmengAppKey, GlobalVariable_Android.appChannel.ToString ());
		#elif UNITY_ANDROID && UNITY_AMAZON
		Umeng.Analytics.StartWithAppKeyAndChannelId (GlobalVariable_Android.UmengAppKey, GlobalVariable_Android.appChannelAmzon);
		#endif

        buttonHasClicked = false;

		if (!IsHaveShareControlListen) {
			clone = (GameObject)Instantiate (shareContrl, this.transform.position, this.transform.rotation);
			clone.transform.localPosition= new Vector3(0, 0, 0);
			clone.name = "ShareControl";
			IsHaveShareControlListen = true;
			DontDestroyOnLoad (clone);
		}

		if (!GameManager.Instance().GetHasGoneToMapFlag()) {
			BtnMapScaleInOut ();
		}
		if (!GameManager.Instance().GetHasGoneToNewGameFlag("CT1")) {
			NewIconScaleInOut ();
		}

		lockIcon.SetActive (false);
    }

	// Update is called once per frame
	void Update ()
	{
		#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
		#endif
	}
    
	void PlayGameA() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            Debug.Log("PlayGameA");
			GlobalVariable.level = 101;
            GameUtility.GoToSceneName("GameTransport-A-Page");
        }
    }
    
    void PlayGameB() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            Debug.Log("PlayGameB");
			GlobalVariable.level = 201;
            GameUtility.GoToSceneName("GameTransport-B1");
        }
    }
    
    void PlayGameC() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            Debug.Log("PlayGameC");
			GlobalVariable.level = 301;
            GameUtility.GoToSceneName("GameTransport-C1");
        }
    }
    
    void PlayGameD() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            Debug.Log("PlayGameD");
            GameUtility.GoToSceneName("GameTransport-D-Page");
        }
    }
    
    void PlayGameE() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            Debug.Log("PlayGameE");
            GlobalVariable.level = 501;
            GameUtility.GoToSceneName("GameTransport-E1");
        }
    }
    
    void GoToMap() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            Debug.Log("PlayGameF");
            GameUtility.GoToSceneName("Map");
        }
    }
    
    void SettingClick() {
        if (!buttonHasClicked)
        {
            buttonHasClicked = true;
            GameUtility.GoToSceneName("Setting");
        }
    }
    
    void ShoppingClick() {
		string  message = GameUtility.LocalizedString ("title2");
		string  strCancel = GameUtility.LocalizedString ("Cancel");
		string  strSubmit = GameUtility.LocalizedString ("Submit");
		NativeDialogs.Instance.ShowMessageBox(string.Empty, message, new string[] { strCancel, strSubmit }, false, (string btn) =>
		                                        {
			if (btn == strSubmit) {
				GoToParentZoneClick();
			}
		});
    }
    
	void GoToParentZoneClick() {
		string  forParents = GameUtility.LocalizedString ("ForParents");
		int answer = 0;
		string  question = forParents + GameUtility.LocalizedString ("ForParentsQT") + GameUtility.GetParentQuestion(out answer);
		string  strCancel = GameUtility.LocalizedString ("Cancel");
		string  strSubmit = GameUtility.LocalizedString ("Submit");
		NativeDialogs.Instance.ShowPromptMessageBox(string.Empty, question, new string[] { strCancel, strSubmit }, true, (string prompt,string button) =>
		                                          {
			if (button == strSubmit && answer.ToString() == prompt && !buttonHasClicked)
			{
				buttonHasClicked = true;
				GameManager.Instance().SaveParentsZoneNewMsgFlag();
				GameUtility.GoToSceneName("ParentsZone");
			}
		});
	}

	public void ShowSharePanel() {
		shareObjects.SetActive (true);
	}

	public void HiddenSharePanel() {
		shareObjects.SetActive (false);
		buttonHasClicked = false;
	}

	public void ShowShareViewFB() {
		string  forParents = GameUtility.LocalizedString ("ForParents");
		int answer = 0;
		string  question = forParents + GameUtility.LocalizedString ("ForParentsQT") + GameUtility.GetParentQuestion(out answer);
		string  strCancel = GameUtility.LocalizedString ("Cancel");
		string  strSubmit = GameUtility.LocalizedString ("Submit");
		NativeDialogs.Instance.ShowPromptMessageBox(string.Empty, question, new string[] { strCancel, strSubmit }, true, (string prompt,string button) =>
		{
			if (button == strSubmit && answer.ToString() == prompt)
				{
					this.CheckInternet("FB");
				}
		});
	}

	public void ShowShareViewQQ() {
		string  forParents = GameUtility.LocalizedString ("ForParents");
		int answer = 0;
		string  question = forParents + GameUtility.LocalizedString ("ForParentsQT") + GameUtility.GetParentQuestion(out answer);
		string  strCancel = GameUtility.LocalizedString ("Cancel");
		string  strSubmit = GameUtility.LocalizedString ("Submit");
		NativeDialogs.Instance.ShowPromptMessageBox(string.Empty, question, new string[] { strCancel, strSubmit }, true, (string prompt,string button) =>
		      {
				if (button == strSubmit && answer.ToString() == prompt)
				{
					this.CheckInternet("QQ");
				}
		});
	}

	public void ShowShareViewWechat() {
		string  forParents = GameUtility.LocalizedString ("ForParents");
		int answer = 0;
		string  question = forParents + GameUtility.LocalizedString ("ForParentsQT") + GameUtility.GetParentQuestion(out answer);
		string  strCancel = GameUtility.LocalizedString ("Cancel");
		string  strSubmit = GameUtility.LocalizedString ("Submit");
		NativeDialogs.Instance.ShowPromptMessageBox(string.Empty, question, new string[] { strCancel, strSubmit }, true, (string prompt,string button) =>
		             {
				if (button == strSubmit && answer.ToString() == prompt)
				{
					this.CheckInternet("Wechat");
				}
		});
	}

	public void ShowShareViewWeibo() {
		string  forParents = GameUtility.LocalizedString ("ForParents");
		int answer = 0;
		string  question = forParents + GameUtility.LocalizedString ("ForParentsQT") + GameUtility.GetParentQuestion(out answer);
		string  strCancel = GameUtility.LocalizedString ("Cancel");
		string  strSubmit = GameUtility.LocalizedString ("Submit");
		NativeDialogs.Instance.ShowPromptMessageBox(string.Empty, question, new string[] { strCancel, strSubmit }, true, (string prompt,string button) =>
		         {
			if (button == strSubmit && answer.ToString() == prompt)
			{
				this.CheckInternet("Weibo");
			}
		});
	}

	void CheckInternet(string strType)
	{
	}
    
	// Create a NumberTween that will hold the tween for the scale
	void BtnMapScaleInOut() {

		TweenParms tween = new TweenParms ();
		tween.Prop ("localScale", new Vector3 (1.03f, 1.03f, 1.03f));
		tween.AutoKill (true); // By default it's true. If set to false, tweens won't be killed automatically when they reach 100% (or 0%).
		tween.Ease (EaseType.Linear);
		tween.Loops (-1, LoopType.Yoyo);
		tween.Delay (4f);
		HOTween.To (btnMap.transform, 1f, tween); 
	}

	void NewIconScaleInOut() {
		
		TweenParms tween = new TweenParms ();
		tween.Prop ("localScale", new Vector3 (1.03f, 1.03f, 1.03f));
		tween.AutoKill (true); // By default it's true. If set to false, tweens won't be killed automatically when they reach 100% (or 0%).
		tween.Ease (EaseType.Linear);
		tween.Loops (-1, LoopType.Yoyo);
		tween.Delay (4f);
		HOTween.To (newIcon.transform, 1f, tween); 
	}
}
