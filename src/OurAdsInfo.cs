using UnityEngine;

public class OurAdsInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
        InitSoundSetting();
	}       

    void OnBack()
    {
        Application.LoadLevel("Map");
    }

    #region OurAds Infos
    void adViewClicked(string empty)
    {        
        ShowParentGateView();
    }

    void ShowParentGateView()
    {
        //check is need parent gate
        if (GlobalVariable.needParentsGate)
        {
            //ShowPromptMessageBox
            string forParents = GameUtility.LocalizedString("ForParents");
            int answer = 0;
            string question = forParents + GameUtility.LocalizedString("ForParentsQT") + GameUtility.GetParentQuestion(out answer);
            string strCancel = GameUtility.LocalizedString("Cancel");
            string strSubmit = GameUtility.LocalizedString("Submit");						
			// The callback runs after the dialog closes, so answer is captured and compared as
			// text; Cancel sends the same callback, so only Submit with a matching typed answer passes.
			NativeDialogs.Instance.ShowPromptMessageBox(string.Empty,question,new string[]{strCancel,strSubmit},true,(prompt,button)=>{
				if(button==strSubmit && answer.ToString()==prompt)
				{
					GoToAd();
				}				
			});
        }
        else
        {
            GoToAd();
        }      
    }

    void GoToAd()
    {
        // Builds a store link from the app id saved by OurAdsControl before this scene loaded.
        string storeUrl = "itms-apps://itunes.apple.com/app/id" + GlobalVariable.ourAdsInterstitialAppId;
        print(storeUrl);
        Application.OpenURL(storeUrl);
    }
    #endregion   

	public void InitSoundSetting()
	{
		// Throws if the scene has no "BgMusicObject" or it lacks an AudioSource.
		GameObject bgobj=GameObject.Find("BgMusicObject");
		AudioSource bgAudio=bgobj.GetComponent<AudioSource>();
		GlobalVariable.canSound=GameManager.Instance().GetSoundOnOff();
		bgAudio.mute=!GlobalVariable.CanSoundAction();
		bgAudio.Play();
	}
}
