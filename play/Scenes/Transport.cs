// Scene builders of the transport levels that run on GameSceneTP_A1, and of their A page.
using System.Collections;
using UnityEngine;

public static class TransportScenes
{
	/// <summary>
	/// The home button stays outside control.buttons, so the page control is handed only the two
	/// game buttons, in the order Game1 then Game2.
	/// </summary>
	[Scene("GameTransport-A-Page")]
	static void APage()
	{
		GameObject camera = Build.Camera();
		GameObject page = Build.Obj("GameControl", camera);
		page.AddComponent<AudioSource>();
		var control = page.AddComponent<GameSceneA_Page_GameControl>();
		control.guiderSound = Build.Clip("Sounds/FireTruck/A-Page-guide");
		Build.Button("GoToHome", page, "GoToHome", camera, -4.5f, 3.3f);
		control.buttons = new[] { Build.Button("GoToGame1", page, "GoToGame1", camera, -2, 0), Build.Button("GoToGame2", page, "GoToGame2", camera, 2, 0) };
	}

	/// <summary>
	/// A tk2d sprite that carries a FadeChangeControl; fadeIn is false unless asked for, and its
	/// value goes to BeginChangeFaceIn.
	/// </summary>
	static GameObject Fading(string name, GameObject parent, float x = 0, float y = 0, bool fadeIn = false)
	{
		GameObject go = Build.Tk2d(name, parent, x, y);
		go.AddComponent<FadeChangeControl>().BeginChangeFaceIn = fadeIn;
		return go;
	}

	/// <summary>
	/// Adds one clip per name, in the order given, and every clip is set to play Once.
	/// </summary>
	static tk2dSpriteAnimator Animator(GameObject go, params string[] clips)
	{
		var anim = go.AddComponent<tk2dSpriteAnimator>();
		foreach (string clip in clips) anim.Library.Add(new tk2dSpriteAnimationClip(clip, 10, 10, tk2dSpriteAnimationClip.WrapMode.Once));
		return anim;
	}

	// The item button that GameSceneTP_A1 copies for each pack: dragged by its root, pressed and released through tk2d.
	static GameObject ItemButton()
	{
		GameObject button = Build.Prefab("ItemButton");
		button.AddComponent<BoxCollider>();
		var item = button.AddComponent<tk2dUIItem>();
		// SendMessage finds methods by exact name on the button's own components, so "onDown" and
		// "OnRelease" must match the receiver's spelling, case included.
		item.sendMessageTarget = button;
		item.SendMessageOnDownMethodName = "onDown";
		item.SendMessageOnReleaseMethodName = "OnRelease";
		button.AddComponent<tk2dUIDragItem>();
		var control = button.AddComponent<ItemButtonControl>();
		control.buttonRoot = button;
		control.buttonGraphicDown = Build.Tk2d("Down", button);
		control.buttonGraphicUp = Fading("Up", button);
		// The label sits 0.8 units below the button's centre.
		control.objText = Build.Obj("Text", button, 0, -0.8f);
		control.objText.AddComponent<tk2dTextMesh>();
		return button;
	}

	// The in-game menu: it slides in and out by its list button.
	public static TopPanelControl TopPanel(GameObject camera)
	{
		// The panel is 3.5 units above the camera's centre, and its buttons run along it one unit
		// apart, from x 0.5 to 4.5. Only the list and next-scene buttons are kept in fields, and
		// only the list button gets a tk2dSprite.
		GameObject panel = Build.Obj("TopPanel", camera, 0, 3.5f);
		var top = panel.AddComponent<TopPanelControl>();
		top.listBtn = Build.Button("OnMenu", panel, "OnMenu", panel, 4.5f, 0);
		top.listBtn.AddComponent<tk2dSprite>();
		top.nextSceneBtn = Build.Button("OnNextScene", panel, "OnNextScene", panel, 3.5f, 0);
		Build.Button("OnPrevScene", panel, "OnPrevScene", panel, 2.5f, 0);
		Build.Button("ReplayGame", panel, "ReplayGame", panel, 1.5f, 0);
		Build.Button("OnBackHome", panel, "OnBackHome", panel, 0.5f, 0);
		return top;
	}

	// The loading overlay that a game's end copies; the code hides its second child.
	public static GameObject NextLoadScene()
	{
		// Bg must be made first so that Loading is the second child, the one the game's end hides.
		GameObject loading = Build.Prefab("NextLoadScene");
		Build.Obj("Bg", loading);
		Build.Obj("Loading", loading);
		return loading;
	}

	/// <summary>
	/// One builder serves every level named here; the scene name chooses the config, and
	/// GlobalVariable.level chooses the extra props below.
	/// </summary>
	[Scene("GameTransport-A1", "GameTransport-A2", "GameTransport-A3", "GameTransport-A4", "GameTransport-B1", "GameTransport-B2", "GameTransport-B3",
		"GameTransport-C1", "GameTransport-C2", "GameTransport-C4", "GameTransport-D1", "GameTransport-D2", "GameTransport-D4",
		"GameTransport-E1", "GameTransport-E2", "GameTransport-E4")]
	static void Level()
	{
		int level = GlobalVariable.level;
		GameObject camera = Build.Camera();
		Build.Ads(camera);
		GuiderSoundControl guider = Build.Guider(camera);
		TopPanel(camera);
		GameObject root = Build.Obj("GameControl", camera);
		root.AddComponent<AudioSource>();
		var game = root.AddComponent<GameSceneTP_A1>();
		Build.Button("OnBackHome", root, "OnBackHome", root, -4.5f, 3.3f);
		game.itemButtonPrefab = ItemButton();
		// The panel and both reference points share y -3, with the points at x -3 and 3.
		game.whilePanel = Build.Obj("WhilePanel", camera, 0, -3);
		game.refPoint1 = Build.Obj("RefPoint1", camera, -3, -3);
		game.refPoint2 = Build.Obj("RefPoint2", camera, 3, -3);
		game.middleCenter = camera.transform;
		game.nextLoadScencePrefab = NextLoadScene();

		// The silhouettes "<pack>b" of the placed groups (the first group shown), and the packs of the groups that fade in by themselves.
		string scene = Application.loadedLevelName;
		// Characters 14 and 15 of a name like "GameTransport-A1" are 'A' and '1', so this loads
		// "Transports/A-1". Its text is read as JSON into a Hashtable.
		Hashtable config = Resources.Load("Transports/" + scene[14] + "-" + scene[15]).ToString().hashtableFromJson();
		// Wrapping the list in pipes makes Contains match whole names only: "|car|" does not match
		// inside "|carb|".
		string notNeedPlace = "|" + config["NotNeedPlace"] + "|";
		int groups = int.Parse(config["GroupCount"].ToString()), placed = 0;
		for (int g = 1; g <= groups; g++)
		{
			string[] packs = config["GroupPacks" + g].ToString().Split('|');
			foreach (string pack in packs)
				if (notNeedPlace.Contains("|" + packs[0] + "|")) Fading(pack, camera, 0, 1);
				else Fading(pack + "b", camera, -4 + 2 * placed++, 1, g == 1);
		}

		if (level == 103 || level == 203)
		{
			string carName = level == 103 ? "FireTruck" : "PoliceCar";
			GameObject car = Build.Tk2d(carName, camera, -4, -1);
			Animator(car, carName + "-Left", carName + "-Right", carName + "-Up");
			var path = car.AddComponent<CarMoveToPathControl>();
			path.carName = carName;
			// The car reports to the object that holds GameSceneTP_A1.
			path.gameContrl = root;
			// The car starts at (-4, -1) and goes Right to (4, -1), Up to (4, 2), then Left to
			// (-4, 2). Each point carries the direction of the leg that ends there and a time cost
			// of 1.
			var turns = new[] { PathPointProperty.Direction.Right, PathPointProperty.Direction.Up, PathPointProperty.Direction.Left };
			float[] xs = { 4, 4, -4 }, ys = { -1, 2, 2 };
			path.refPathPoints = new GameObject[turns.Length];
			for (int i = 0; i < turns.Length; i++)
			{
				path.refPathPoints[i] = Build.Obj("PathPoint" + (i + 1), camera, xs[i], ys[i]);
				var point = path.refPathPoints[i].AddComponent<PathPointProperty>();
				point.direction = turns[i];
				point.timeCost = 1;
			}
		}
		if (level == 104)
		{
			Build.Tk2d("Fireman", camera, -4, -1);
			// There is one rescue role per group, at y 2.5, starting from x -2 for group 1 and
			// moving 2 units right for each later group.
			for (int i = 1; i <= groups; i++)
			{
				GameObject role = Build.Tk2d("RescueRole" + i, camera, -4 + 2 * i, 2.5f);
				Animator(role, "GirlSmile");
				var rescue = role.AddComponent<RescueRoleAction>();
				GameObject spray = Fading("Water", role);
				spray.GetComponent<FadeChangeControl>().delayOutTime = 1;
				spray.SetActive(false);
				// The fire fades in by itself at the start; the water spray waits inactive, with a
				// fade-out delay of 1.
				rescue.objects = new[] { Fading("Fire", role, 0, 0, true), Build.Obj("Help", role), spray };
			}
		}
		if (level == 304) Animator(Build.Tk2d("FlashLight", camera, 0, 3), "FlashLightForC4");
		if (level == 504)
		{
			Build.Obj("Plane", camera, -10, 0);
			Build.Obj("PlaneStopPoint", camera, 0, 0);
			// The plane starts 10 units left of centre, and its stop point is the centre.
			Animator(Fading("PlaneMaster", camera, 1, 0), "PlaneMasterForE4");
		}
		// Level 404 builds no props of its own above, but it still gets the award.
		if (level == 104 || level == 304 || level == 404 || level == 504)
		{
			// The award's show calls SetAwardStar, as its animation's event does.
			game.awardObj = Build.Obj("AwardObject", camera);
			var award = game.awardObj.AddComponent<AwardObjectControl>();
			award.particleObjPrefab = Build.Prefab("AwardParticle");
			award.guiderSoundControl = guider;
			award.starObjects = new GameObject[3];
			// The three stars sit at x -1, 0 and 1 and stay hidden until the award sets them.
			for (int i = 0; i < 3; i++) (award.starObjects[i] = Build.Obj("Star" + (i + 1), game.awardObj, i - 1, 0)).SetActive(false);
			game.awardObj.AddComponent<Animator>().AddClip(new AnimationClip { name = "AwardShow", length = 1, events = { new AnimationEvent { time = 0.5f, functionName = "SetAwardStar" } } }, true);
			game.awardObj.SetActive(false);
		}
	}
}
