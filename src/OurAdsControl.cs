/*
 * Handles taps on in-house ads, storing the tapped ad's app id, link and source flag in
 * GlobalVariable before opening the OurAdsInfo scene.
 */
using UnityEngine;

public class OurAdsControl : MonoBehaviour {

    public Camera cameraObject;
	public Transform refPoint;
    
    // Use this for initialization
    void Start () {      
        // ShowOurAds runs one second after Start.
        Invoke("ShowOurAds", 1);
    }

    void ShowOurAds()
    {
        Vector3 screenPos = cameraObject.WorldToScreenPoint(refPoint.position);
    }
    
    void OnDestroy()
    {
    }

    #region OurAds Infos    
    void adViewClicked(string returnValue)
    {
        print(returnValue);
        // Expects three fields joined by "|||", for example "a|||b|||1". Empty fields are removed,
        // so a blank field shifts the later fields down by one.
        string[] parts = returnValue.Split(new string[] { "|||" }, System.StringSplitOptions.RemoveEmptyEntries);

        GlobalVariable.ourAdsInterstitialAppId = parts[0];
        GlobalVariable.ourAdsInterstitialUrl = parts[1];
        // A "1" in the third field clears isOurAdsGetLocal; any other value sets it.
        if (parts[2] == "1")
        {
            GlobalVariable.isOurAdsGetLocal = false;
        }
        else
        {
            GlobalVariable.isOurAdsGetLocal = true;
        }
        Application.LoadLevel("OurAdsInfo");      
    }    
    #endregion    
}
