// Scene builders of the theme games: the D page, B4 windows, C3 race, D3 dump truck and E3 weather.
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Path;

public static class ThemeScenes
{
	/// <summary>
	/// Each theme game adds its own controller to this object, next to the AudioSource.
	/// </summary>
	static GameObject Control(GameObject camera)
	{
		GameObject go = Build.Obj("GameControl", camera);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// Objects built inactive still exist, so fields can hold them before they are shown.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = Build.Tk2d(name, parent, x, y);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The animator's library gets exactly one clip.
	/// </summary>
	static tk2dSpriteAnimator Anim(GameObject go, string clip, float fps, int frames, tk2dSpriteAnimationClip.WrapMode wrap)
	{
		var anim = go.AddComponent<tk2dSpriteAnimator>();
		anim.Library.Add(new tk2dSpriteAnimationClip(clip, fps, frames, wrap));
		return anim;
	}

	// A tween the scene holds by id, paused until the code plays it.
	static void Held(object target, float duration, TweenParms parms, string id)
	{
		// AutoKill(false) keeps the tween after it completes, so it can be played again by its id.
		// Pausing right after To stops it from starting at once.
		HOTween.To(target, duration, parms.Id(id).AutoKill(false));
		HOTween.Pause(id);
	}

	static Transform Point(string name, GameObject parent, float x, float y)
	{
		return Build.Obj(name, parent, x, y).transform;
	}

	// What a theme game holds beside its own objects, as the transport levels do: the ads control and the in-game menu;
	// it returns the loading overlay that the game's end copies.
	static GameObject MenuAndAds(GameObject camera)
	{
		Build.Ads(camera);
		TransportScenes.TopPanel(camera);
		return TransportScenes.NextLoadScene();
	}

	[Scene("GameTransport-D-Page")]
	static void DPage()
	{
		GameObject camera = Build.Camera();
		GameObject control = Control(camera);
		var page = control.AddComponent<GameSceneD_Page_GameControl>();
		page.guiderSound = Build.Clip("Sounds/Construction/D-page");
		Build.Button("GoToHome", control, "GoToHome", camera, -450, 330);
		page.buttons = new GameObject[5];
		// The buttons sit at x = -400 to 400, 200 apart, and send GoToGame1 to GoToGame5.
		for (int i = 0; i < 5; i++) page.buttons[i] = Build.Button("GoToGame" + (i + 1), control, "GoToGame" + (i + 1), camera, -400 + 200 * i, 0);
	}

	[Scene("GameTransport-B4")]
	static void B4()
	{
		GameObject camera = Build.Camera();
		GuiderSoundControl guider = Build.Guider(camera);
		GameObject control = Control(camera);
		var game = control.AddComponent<GameSceneTP_B4>();
		game.nextLoadScencePrefab = MenuAndAds(camera);
		game.middleCenter = camera.transform;
		Build.Button("OnBackHome", control, "OnBackHome", control, -4.5f, 3.3f);
		game.windowObjs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The windows sit at x = -300, -100, 100 and 300. Each has a fading role and a hidden
			// "Wenhao" button that sends "OnClick" to the window.
			GameObject window = Sprite("Window" + (i + 1), camera, -300 + 200 * i, 0);
			var w = window.AddComponent<BuildingWindowControl>();
			w.gameControl = game;
			w.role = Sprite("Role" + (i + 1), window);
			w.role.AddComponent<FadeChangeControl>();
			w.btnWenhao = Build.Button("Wenhao" + (i + 1), window, "OnClick", window);
			w.btnWenhao.SetActive(false);
			game.windowObjs[i] = window;
		}
		GameObject award = Build.Obj("Award", camera);
		var stars = award.AddComponent<AwardObjectControl>();
		stars.particleObjPrefab = Build.Prefab("AwardParticle");
		stars.guiderSoundControl = guider;
		stars.starObjects = new GameObject[3];
		// The three stars start hidden, at x = -100, 0 and 100.
		for (int i = 0; i < 3; i++) stars.starObjects[i] = Sprite("Star" + (i + 1), award, -100 + 100 * i, 0, false);
		// The clip "AwardShow" lasts 1 second and calls SetAwardStar halfway, at 0.5 s. The award
		// object is then hidden until shown.
		award.AddComponent<Animator>().AddClip(new AnimationClip { name = "AwardShow", length = 1f, events = { new AnimationEvent { time = 0.5f, functionName = "SetAwardStar" } } }, true);
		award.SetActive(false);
		game.awardObj = award;
	}

	[Scene("GameTransport-C3")]
	static void C3()
	{
		GameObject camera = Build.Camera();
		GuiderSoundControl guider = Build.Guider(camera);
		GameObject control = Control(camera);
		var game = control.AddComponent<GameSceneTP_C3>();
		game.nextLoadScencePrefab = MenuAndAds(camera);
		game.middleCenter = camera.transform;
		GameObject[] roads = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The roads sit at x = -4.5, -1.5, 1.5 and 4.5. The first two use "WhiteLine" and the
			// last two use "YellowLine".
			roads[i] = Sprite("Road" + (i + 1), camera, -4.5f + 3 * i, 0);
			Anim(roads[i], i < 2 ? "WhiteLine" : "YellowLine", 8, 4, tk2dSpriteAnimationClip.WrapMode.Loop);
		}
		game.road1 = roads[0]; game.road2 = roads[1]; game.road3 = roads[2]; game.road4 = roads[3];
		game.countSecond = Sprite("CountSecond", camera);
		// The countdown plays 3 frames once at 1 frame per second.
		Anim(game.countSecond, "CountSecond", 1, 3, tk2dSpriteAnimationClip.WrapMode.Once);
		game.raceCars = Build.Obj("RaceCars", camera);
		string[] lanes = { "L", "C", "R" };
		game.refPoints_begin = new Transform[3];
		game.refPoints_end = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// The lanes L, C and R sit at x = -3, 0 and 3. They begin at y = 4 and end at y = -8.
			game.refPoints_begin[i] = Point("Begin" + lanes[i], camera, -3 + 3 * i, 4);
			game.refPoints_end[i] = Point("End" + lanes[i], camera, -3 + 3 * i, -8);
		}
		game.refPointsTrees_begin = new[] { Point("TreeBeginL", camera, -5, 4), Point("TreeBeginR", camera, 5, 4) };
		game.trees = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// lanes[2 * i] picks "L" for i = 0 and "R" for i = 1, giving prefabs "TreeL" and
			// "TreeR". Their path nodes end at x = -9 and x = 9, y = -8.
			game.trees[i] = Build.Prefab("Tree" + lanes[2 * i]);
			game.trees[i].AddComponent<tk2dSprite>();
			game.trees[i].AddComponent<RoadTreeContrl>();
			game.trees[i].AddComponent<HOPath>().nodes = new[] { new Vector3(-9 + 18 * i, -8, 0) };
		}
		var types = new[] { BlockObjectControl.ObjectType.Car, BlockObjectControl.ObjectType.Heart, BlockObjectControl.ObjectType.Star, BlockObjectControl.ObjectType.Block };
		game.blockObjects = new GameObject[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			// Each prefab's name comes from the enum value, such as "BlockCar". It also gets the
			// matching objType and a trigger collider.
			GameObject block = game.blockObjects[i] = Build.Prefab("Block" + types[i]);
			block.AddComponent<tk2dSprite>();
			block.AddComponent<BoxCollider>().isTrigger = true;
			block.AddComponent<BlockObjectControl>().objType = types[i];
		}
		game.finishLine = Sprite("FinishLine", camera, 0, 7).transform;
		game.raceCarBar = Sprite("RaceCarBar", camera, -5, 6).transform;
		game.raceCarIcon = Sprite("RaceCarIcon", camera, -5, 6.5f).transform;
		game.raceCarIconFinish = Point("RaceCarIconFinish", camera, 5, 6.5f);

		// The button has no click message. Instead its tk2dUIItem sends "OnDown" and "OnRelease",
		// and its collider becomes a 2 by 2 trigger.
		GameObject car = Build.Button("RaceCar", null, null, camera, 0, -3);
		var item = car.GetComponent<tk2dUIItem>();
		item.SendMessageOnDownMethodName = "OnDown";
		item.SendMessageOnReleaseMethodName = "OnRelease";
		var box = car.GetComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 1);
		car.AddComponent<tk2dUIDragItem>();
		car.AddComponent<Rigidbody>();
		tk2dSprite carSprite = car.AddComponent<tk2dSprite>();
		Anim(car, "RedCar", 8, 2, tk2dSpriteAnimationClip.WrapMode.Loop);
		var racer = game.raceCarContrl = car.AddComponent<RaceCarControl>();
		racer.gameControl = game;
		racer.guiderSoundContrl = guider;
		racer.oilLevels = new GameObject[3];
		// The oil levels sit at x = 5, 5.5 and 6, y = 5, all hidden.
		for (int i = 0; i < 3; i++) racer.oilLevels[i] = Sprite("Oil" + (i + 1), camera, 5 + 0.5f * i, 5, false);
		racer.particlePrefbs = new[] { Build.Prefab("HeartEffect"), Build.Prefab("StarEffect") };
		racer.leftBorder = Border("LeftBorder", camera, -3.5f);
		racer.rightBorder = Border("RightBorder", camera, 3.5f);
		// The car sprite's color goes to red and back in 0.25 s steps, for 4 yoyo loops, held
		// under "RedFadeAction".
		Held(carSprite, 0.25f, new TweenParms().Prop("color", new Color(1, 0, 0, 1)).Loops(4, LoopType.Yoyo), "RedFadeAction");
		// A 2D sensor on the car that logs what it meets.
		GameObject sensor = Build.Obj("CarSensor", car);
		sensor.AddComponent<BoxCollider2D>().isTrigger = true;
		sensor.AddComponent<Rigidbody2D>();
		sensor.AddComponent<TestCollider>();
	}

	static Transform Border(string name, GameObject parent, float x)
	{
		// Every border is a 1 by 20 2D box at y = -3; the car's borders sit at x = -3.5 and 3.5.
		GameObject go = Build.Obj(name, parent, x, -3);
		go.AddComponent<BoxCollider2D>().size = new Vector2(1, 20);
		return go.transform;
	}

	[Scene("GameTransport-D3")]
	static void D3()
	{
		GameObject camera = Build.Camera();
		GameObject control = Control(camera);
		var game = control.AddComponent<GameSceneTP_D3>();
		game.nextLoadScencePrefab = MenuAndAds(camera);
		game.middleCenter = camera.transform;
		game.guiderSoundContrl = Build.Guider(camera);
		game.holdIcons = new GameObject[4];
		// The hold icons sit at x = -6, -5, -4 and -3, y = 4, all hidden.
		for (int i = 0; i < 4; i++) game.holdIcons[i] = Sprite("HoldIcon" + (i + 1), camera, -6 + i, 4, false);

		game.truck1 = Sprite("Digger", camera, 9, -1);
		game.truck1.AddComponent<AudioSource>();
		var digger = game.truck1.AddComponent<Truck1Control>();
		digger.gameControl = game;
		digger.dingObj = Sprite("DiggerArm", game.truck1);
		// The arm clip, "TruckForD3", has 10 frames at 10 per second and plays once.
		Anim(digger.dingObj, "TruckForD3", 10, 10, tk2dSpriteAnimationClip.WrapMode.Once);

		game.truck2 = Build.Button("DumpTruck", null, "Click", camera, -12, -2);
		game.truck2.AddComponent<tk2dSprite>();
		game.truck2.AddComponent<AudioSource>();
		var truck = game.truck2.AddComponent<Truck2Control>();
		truck.gameControl = game;
		truck.guiderSoundContrl = game.guiderSoundContrl;
		// The first point, x = -12, matches where the dump truck starts.
		float[] xs = { -12, -5, 0, 2, 6 };
		truck.refPoints = new Transform[xs.Length];
		for (int i = 0; i < xs.Length; i++) truck.refPoints[i] = Point("TruckPoint" + i, camera, xs[i], -2);
		truck.stones = Sprite("Stones", game.truck2, 0, 0.5f);
		truck.stones.AddComponent<FadeChangeControl>();
		truck.wheels = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			truck.wheels[i] = Sprite("Wheel" + (i + 1), game.truck2, -0.6f + 1.2f * i, -0.5f);
			// The wheels sit at x = -0.6 and 0.6 with tagId 0 and 1.
			truck.wheels[i].AddComponent<WheelControl>().tagId = i;
		}
	}

	[Scene("GameTransport-E3")]
	static void E3()
	{
		GameObject camera = Build.Camera();
		GameObject control = Control(camera);
		var game = control.AddComponent<GameSceneTP_E3>();
		game.nextLoadScencePrefab = MenuAndAds(camera);
		game.middleCenter = camera.transform;
		game.guiderSound = Build.Guider(camera).gameObject;
		tk2dSprite white = Sprite("WhiteBg", camera).GetComponent<tk2dSprite>();
		game.bg = white.gameObject;
		game.blackBg = Sprite("BlackBg", camera, 0, 0, false);
		tk2dSprite black = game.blackBg.GetComponent<tk2dSprite>();
		// The black background starts both inactive and fully transparent.
		black.color = new Color(1, 1, 1, 0);
		game.normalClouds = new GameObject[6];
		// Row i of "from" is the start of cloud i + 1. The first four clouds are active and get a
		// path to "to" and back: for example, cloud 1 goes from (-6, 3) to (6, 3) and back to (-6,
		// 3). Clouds 5 and 6 start hidden with no path; the held tweens below move them.
		float[,] from = { { -6, 3 }, { 2, 2 }, { -12, 1 }, { 12, 1 }, { -2, 2 }, { 2, 2 } };
		float[,] to = { { 6, 3 }, { 8, 2 }, { -2, 1 }, { 2, 1 }, { -14, 2 }, { 14, 2 } };
		for (int i = 0; i < 6; i++)
		{
			GameObject cloud = game.normalClouds[i] = Sprite("Cloud" + (i + 1), camera, from[i, 0], from[i, 1], i < 4);
			if (i < 4) cloud.AddComponent<HOPath>().nodes = new[] { new Vector3(to[i, 0], to[i, 1], 0), new Vector3(from[i, 0], from[i, 1], 0) };
		}
		game.flashs = new GameObject[3];
		for (int i = 0; i < 3; i++) game.flashs[i] = Sprite("Flash" + (i + 1), camera, -3 + 3 * i, 1, false);
		game.alertObj = Sprite("Alert", camera, 0, 4, false);
		game.particlePrefabs = new[] { Build.Prefab("RainParticle") };
		// The weather buttons sit at x = -3, 0 and 3, y = -4, and send WeatherControl1 to
		// WeatherControl3.
		for (int i = 1; i <= 3; i++) Build.Button("WeatherControl" + i, control, "WeatherControl" + i, camera, -3 + 3 * (i - 1), -4);

		Color clear = new Color(1, 1, 1, 0);
		// Each fade tweens the tk2dSprite color over 1 s after a 0.1 s delay. The ids must be
		// played exactly as spelled.
		Held(white, 1, new TweenParms().Prop("color", clear).Delay(0.1f), "whiteBgFacdOut");
		Held(white, 1, new TweenParms().Prop("color", Color.white).Delay(0.1f), "whiteBgFacdIn");
		// Fading the black in ends with ShowBadWeather, and fading it out ends with
		// ShowGoodWeahter, both sent to the control object.
		Held(black, 1, new TweenParms().Prop("color", Color.white).Delay(0.1f).OnComplete(() => control.SendMessage("ShowBadWeather")), "BlackBgFacdIn");
		Held(black, 1, new TweenParms().Prop("color", clear).Delay(0.1f).OnComplete(() => control.SendMessage("ShowGoodWeahter")), "BlackBgFacdOut");
		Held(game.normalClouds[4].transform, 1.5f, new TweenParms().Prop("position", new Vector3(-14, 2, 0)), "BlackCloud1MoveOut");
		// Only the second cloud's tween sends "BlackCloudMoveOutCompelete". Both clouds take 1.5
		// s, so if they are played together they finish together.
		Held(game.normalClouds[5].transform, 1.5f, new TweenParms().Prop("position", new Vector3(14, 2, 0)).OnComplete(() => control.SendMessage("BlackCloudMoveOutCompelete")), "BlackCloud2MoveOut");
	}
}
