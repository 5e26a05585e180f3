// Scene builders of the services: the parents' area, the page of our ads and the network tips, with the objects their scripts find and hold.
using UnityEngine;

public static class ServicesScenes
{
	[Scene("ParentsZone")]
	static void ParentsZone()
	{
		GameObject camera = Build.Camera();
		GameObject root = Build.Obj("ParentsZoneSceneControl", camera);
		root.AddComponent<UniWebView>();
		var zone = root.AddComponent<ParentsZoneSceneControl>();
		zone.title = Build.Tk2d("title", root, 0, 300);
		zone.appDecs = Build.Tk2d("appDecs", root, 0, 200);
		zone.weChat = Build.Obj("weChat", root, 300, -300);
		zone.removeAdsBtn = Build.Button("ShowLockAction", root, "ShowLockAction", root, 450, 300);
		zone.removeAdsBtn.AddComponent<tk2dSprite>();
		zone.bannersObj = Build.Obj("banners", root);
		Build.Button("Banner1Click", root, "Banner1Click", zone.bannersObj, -200, 0);
		Build.Button("Banner2Click", root, "Banner2Click", zone.bannersObj, 200, 0);
		zone.bannersObj.SetActive(false);
		string[] buttons = { "OnBack", "FeedBack", "ReLoadPage", "RateUs", "ShowMoreApps", "GoToHomePage" };
		for (int i = 0; i < buttons.Length; i++) Build.Button(buttons[i], root, buttons[i], root, -450 + 180 * i, -330);
	}

	// The native view of our ads on the Map: it calls adViewClicked on this object.
	public static OurAdsControl OurAds(GameObject camera)
	{
		var ads = Build.Obj("OurAdsControl", camera, 0, -250).AddComponent<OurAdsControl>();
		ads.cameraObject = camera.GetComponent<Camera>();
		ads.refPoint = ads.transform;
		return ads;
	}

	[Scene("OurAdsInfo")]
	static void OurAdsInfo()
	{
		GameObject camera = Build.Camera();
		var music = Build.Obj("BgMusicObject", camera).AddComponent<AudioSource>();
		music.clip = Build.Clip("Sounds/Common/mapBgMusic");
		music.playOnAwake = false;
		GameObject info = Build.Obj("OurAdsInfo", camera);
		info.AddComponent<OurAdsInfo>();
		Build.Button("OnBack", info, "OnBack", camera, -450, 330);
	}

	[Scene("NetworkHelp")]
	static void NetworkHelp()
	{
		GameObject view = Build.Obj("NetworkHelpControl", Build.Camera());
		view.AddComponent<UniWebView>();
		view.AddComponent<NetworkHelpControl>();
	}
}
