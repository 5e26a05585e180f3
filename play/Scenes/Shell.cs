// Scene builders of the shell: Home, Setting and Map, with the objects their scripts find and hold.
using UnityEngine;

public static class ShellScenes
{
	/// <summary>
	/// The source loops but does not start when the scene loads. The object is returned so a caller
	/// can reach its BgSoundControl, as Setting does.
	/// </summary>
	public static GameObject BgMusic(GameObject parent, string clip)
	{
		GameObject music = Build.Obj("BgMusicObject", parent);
		var source = music.AddComponent<AudioSource>();
		source.clip = Build.Clip(clip);
		source.loop = true;
		source.playOnAwake = false;
		music.AddComponent<BgSoundControl>();
		return music;
	}

	[Scene("Home")]
	static void Home()
	{
		GameObject camera = Build.Camera();
		BgMusic(camera, "Sounds/Common/homeBgMusic");
		GameObject root = Build.Obj("HomeScene", camera);
		var home = root.AddComponent<HomeScene>();
		home.cameraObject = camera.GetComponent<Camera>();
		home.lockIcon = Build.Obj("lockIcon", root);
		home.shareContrl = Build.Prefab("ShareControl");
		home.shareObjects = Build.Obj("shareObjects", root);
		// The share objects start hidden under the home root.
		home.shareObjects.SetActive(false);
		home.btnMap = Build.Button("GoToMap", root, "GoToMap", root, 400, -300);
		home.shoppingCart = Build.Button("ShoppingClick", root, "ShoppingClick", root, 400, 300);
		home.newIcon = Build.Obj("newIcon", root, 0, 200);
		string[] games = { "PlayGameA", "PlayGameB", "PlayGameC", "PlayGameD", "PlayGameE" };
		// The five game buttons sit in a row at x = -400, -200, 0, 200 and 400.
		for (int i = 0; i < games.Length; i++) Build.Button(games[i], root, games[i], root, -400 + 200 * i, 0);
		Build.Button("SettingClick", root, "SettingClick", root, -400, 300);

		// The parents button hangs under the camera, not the home root. Its clickable child sends
		// "ForParentsClick" to it.
		GameObject parents = Build.Obj("ForParentsBtn", camera, -400, -300);
		var gate = parents.AddComponent<ForParentsBtnControl>();
		gate.readFlagObj = Build.Obj("readFlag", parents);
		Build.Button("ForParentsClick", parents, "ForParentsClick", parents);

		GameObject config = Build.Obj("AppConfigDataControl", camera);
		config.AddComponent<AppConfigDataControl>().appConfigItemPrefab = Build.Prefab("AppConfigItem");
		// LoadAppConfig goes on the item prefab, which is reached again through the component just
		// added.
		config.GetComponent<AppConfigDataControl>().appConfigItemPrefab.AddComponent<LoadAppConfig>();
	}

	/// <summary>
	/// The index in this list gives each button its tagId (index + 1) and its place in the grid.
	/// </summary>
	static readonly string[] settings = { "LanguageSC", "LanguageTC", "MusicOn", "MusicOff", "VoiceOn", "VoiceOff" };

	[Scene("Setting")]
	static void Setting()
	{
		GameObject camera = Build.Camera();
		GameObject music = BgMusic(camera, "Sounds/Common/settingBgMusic");
		var scene = Build.Obj("SettingScene", camera).AddComponent<SettingScene>();
		scene.bgSoundContrl = music.GetComponent<BgSoundControl>();
		Build.Button("OnBackHome", scene.gameObject, "OnBackHome", camera, -450, 330);
		Build.Button("ShowMoreApps", scene.gameObject, "ShowMoreApps", camera, 450, 330);
		for (int i = 0; i < settings.Length; i++)
		{
			// i % 2 picks the column, -250 or 250. Integer division i / 2 picks the row: 150, 0 or
			// -150. For example, i = 3 ("MusicOff") lands at (250, 0) with tagId 4.
			GameObject button = Build.Button(settings[i], null, "Click", camera, -250 + 500 * (i % 2), 150 - 150 * (i / 2));
			button.AddComponent<tk2dSprite>();
			var control = button.AddComponent<ButtonSettingsControl>();
			control.tagId = i + 1;
			control.textObj = Build.Obj("text" + settings[i], button);
			control.textObj.AddComponent<tk2dSprite>();
		}
		GameObject sound = Build.Button("Btn_Sound", null, "Btn_Sound", camera, 0, -300);
		sound.AddComponent<tk2dSprite>();
		sound.AddComponent<ButtonSoundControl>();
		Build.Tk2d("settingTitle", camera, 0, 300).AddComponent<ObjectLanguageControlForTk2d>();
		GameObject tip = Build.Obj("settingTip", camera, 0, 250);
		tip.AddComponent<SpriteRenderer>();
		// The sprite list is ordered sc, then tc.
		tip.AddComponent<ObjectLanguageControlForSprite>().spriteList = Build.Sprites("settingTip-sc", "settingTip-tc");
	}

	[Scene("Map")]
	static void Map()
	{
		GameObject camera = Build.Camera();
		BgMusic(camera, "Sounds/Common/mapBgMusic");
		var map = Build.Obj("MapSceneControl", camera).AddComponent<MapSceneControl>();
		Build.Button("GoToHome", map.gameObject, "GoToHome", camera, -450, 330);
		Build.Button("ShowMoreApps", map.gameObject, "ShowMoreApps", camera, 450, 330);
		// The ads view is placed under the camera at y = -250.
		ServicesScenes.OurAds(camera);
		map.trucks = new GameObject[3];
		for (int i = 0; i < map.trucks.Length; i++)
		{
			GameObject truck = Build.Button("Truck" + (i + 1), null, "GoToApp", camera, -300 + 300 * i, 0);
			var button = truck.AddComponent<MapButtonControl>();
			// The ids are built by joining strings, not by adding numbers. For i = 0, "10000" + 1
			// gives "100001" and "20000" + 1 gives "200001". The trucks sit at x = -300, 0 and
			// 300.
			button.appIdIpad = "10000" + (i + 1);
			button.appIdIphone = "20000" + (i + 1);
			map.trucks[i] = truck;
		}
	}
}
