using UnityEngine;
using System.Collections;


public class LoadAppConfig : MonoBehaviour {
	
	bool isRunning=false;
	/// <summary>
	/// The store id and version are read once, when this field is initialised.
	/// </summary>
	string url=("http://appconfig.example/index.php?c=appInfoAndroid1&m=getInfo&appId="+GlobalVariable_Android.StoreAppId+"_"+GlobalVariable_Android.appVersion);
	string configData=string.Empty;

	public void WebDataInit()
	{
		if(!isRunning)
		{	
			StartCoroutine(LoadWebData());
		}
	}

	IEnumerator LoadWebData() 
	{
		Debug.Log ("LoadWebData");
		isRunning = true;

		HTTP.Request r = new HTTP.Request("GET", url);
		yield return r.Send();        

		// Only a non-empty web reply with status 200 replaces the cached settings; on failure the
		// bundled file is read but not saved, so the older cache stays.
		if (r.exception == null && r.response.status == 200) {
			Debug.Log (r.response.status);
			configData=r.response.Text;
			Debug.Log ("web configData:"+configData);
			if(configData!=string.Empty)
			{
				PlayerPrefs.SetString("AppConfigData",configData);	
			}
			isRunning = false;
		} else {
			Debug.LogError (r.exception);
			Debug.Log ("load app config fail");

			//read the local config
			configData=Resources.Load("configData").ToString();
			Debug.Log ("local configData:"+configData);

			isRunning = false;
		}
	}

	//For outuser do the update job
	public void ExcuteWebUpdateJob()
	{
		if(!isRunning)
		{	
			StartCoroutine(LoadWebData());
		}
	}
}
