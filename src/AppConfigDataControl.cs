/*
 * Starts the one-time settings download: the first scene that runs Start creates the settings
 * object, starts its web load and keeps it alive across scene loads. The static flag makes later
 * instances do nothing.
 */
using UnityEngine;

public class AppConfigDataControl : MonoBehaviour {
	public GameObject appConfigItemPrefab;

	public static bool IsHaveappConfigItem=false;
	GameObject clone;
	void Start()
	{
		if(!IsHaveappConfigItem)
		{
			clone=Instantiate(appConfigItemPrefab,transform.position,transform.rotation) as GameObject;
			clone.name="AppConfigDataItem";
			IsHaveappConfigItem=true;

			LoadAppConfig loadAppConfig=clone.GetComponent<LoadAppConfig>();
			loadAppConfig.WebDataInit();//one time
			// Only the first instance is kept across scenes.
			DontDestroyOnLoad(clone);
		}
		else
		{
			
		}
	}
}
