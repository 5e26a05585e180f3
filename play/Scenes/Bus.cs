// Scene builders of the bus games (BD_*), with the objects their scripts find and hold.
using System.Collections.Generic;
using UnityEngine;

public static class BusScenes
{
	/// <summary>
	/// Every clip of the bus games is looked up under BD_Sounds/.
	/// </summary>
	static AudioClip Clip(string name) { return Build.Clip("BD_Sounds/" + name); }

	// Every sound the inspector gives the script: a clip named after the script and the field.
	static T Sounds<T>(T script) where T : Component
	{
		// Only the public fields of the declared type T are read. For example, a field x on
		// BD_A1_SceneControl gets the clip BD_Sounds/BD_A1_SceneControl/x. Fields of other types
		// are left as they are.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Clip(typeof(T).Name + "/" + f.Name));
		return script;
	}

	static T Control<T>(GameObject camera) where T : Component
	{
		// The object is named after its script type and hangs under the camera, and it gets an
		// AudioSource next to the script.
		GameObject go = Build.Obj(typeof(T).Name, camera);
		go.AddComponent<AudioSource>();
		return Sounds(go.AddComponent<T>());
	}

	static GameObject Faded(GameObject go)
	{
		// This gives the object a sprite renderer with a fade control on the same object.
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<FadeChangeControlForSprite>();
		return go;
	}

	// A touchable object that sends its click message to its own scripts.
	static GameObject Tappable(GameObject go, string click)
	{
		// This works like Build.Button, but on an object that already exists, and it keeps that
		// object's position.
		go.AddComponent<BoxCollider>();
		var item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = go;
		item.SendMessageOnClickMethodName = click;
		return go;
	}

	// A button that acts when pressed down; its message is its name.
	static GameObject Down(GameObject button)
	{
		// For example, a button named OnBubbleButtonDown sends "OnBubbleButtonDown" to its target
		// when pressed.
		button.GetComponent<tk2dUIItem>().SendMessageOnDownMethodName = button.name;
		return button;
	}

	// The clip an object plays when shown: its events (name, time, ...) call the object's scripts.
	static void Animation(GameObject go, float length, params object[] events)
	{
		// The clip takes the object's name, and its events are read as pairs, in the same form
		// Build.Anim reads them.
		go.AddComponent<Animator>().AddClip(Build.Anim(go.name, length, events), true);
	}

	/// <summary>
	/// Only the transform is returned. The object is used as a position marker.
	/// </summary>
	static Transform Point(string name, GameObject parent, float x, float y) { return Build.Obj(name, parent, x, y).transform; }


	static GameObject Award(GameObject parent)
	{
		// The award starts inactive, with its sounds filled from the field names of
		// BD_AwardControl and a particle prefab to copy.
		GameObject award = Build.Obj("Award", parent);
		award.AddComponent<AudioSource>();
		var control = Sounds(award.AddComponent<BD_AwardControl>());
		control.particlePrefab = Build.Prefab("AwardParticle");
		award.SetActive(false);
		return award;
	}

	// The driver shown with the award: man1 (bus 1) or man2 (bus 3), each with two hands that wave.
	static GameObject Driver(GameObject parent)
	{
		// Both men carry children named hand1 and hand2. The whole driver starts inactive.
		GameObject go = Build.Obj("AwardShowMan", parent);
		var show = go.AddComponent<BD_AwardShowMan>();
		show.man1 = Build.Obj("man1", go);
		show.man2 = Build.Obj("man2", go);
		show.man1_hands = new[] { Build.Obj("hand1", show.man1), Build.Obj("hand2", show.man1) };
		show.man2_hands = new[] { Build.Obj("hand1", show.man2), Build.Obj("hand2", show.man2) };
		go.SetActive(false);
		return go;
	}

	// The parts games: BodyPartsInit reads Parts/<scene>; targets k01.. wait above, the parts come in at two points.
	static GameObject Parts(string scene, params string[] parts)
	{
		// Each parts scene gets its own camera. The scene control object is named after the scene,
		// for example BD_A1_SceneControl.
		GameObject camera = Build.Camera();
		GameObject go = Build.Obj(scene + "_SceneControl", camera);
		go.AddComponent<AudioSource>();
		var init = go.AddComponent<BodyPartsInit>();
		init.configDataName = "Parts/" + scene;
		init.soundPathFolder = "BD_Sounds/" + scene;
		init.spriteGroup1 = Build.Sprites(parts);
		init.partPanel = Build.Obj("PartPanel", camera);
		// There are two reference points, one at (-3,-3) and one at (3,-3).
		init.refPoint = new[] { Point("refPoint1", camera, -3, -3), Point("refPoint2", camera, 3, -3) };
		// The targets sit on one row at y = 1. With three parts they are k01, k02 and k03, at x =
		// -2, 0 and 2. The names stay two-digit only up to nine parts.
		for (int i = 0; i < parts.Length; i++) Build.Obj("k0" + (i + 1), camera, 2 * i - 2, 1);
		// Copies of this prefab are the draggable parts. Each copy has a renderer, a collider and
		// a round-counting SelectPartControl, with a Text child one unit below.
		GameObject part = Build.Prefab("BodyPart");
		part.AddComponent<SpriteRenderer>();
		part.AddComponent<BoxCollider>();
		var select = part.AddComponent<SelectPartControl>();
		select.countsRound = true;
		select.fontObject = Build.Obj("Text", part, 0, -1);
		select.fontObject.AddComponent<tk2dTextMesh>();
		init.bodyPart_Prefab = part;
		Build.Praise(camera);
		return go;
	}

	[Scene("BD_A1")]
	static void BD_A1()
	{
		GameObject go = Parts("BD_A1", "frontWheel", "backWheel", "door");
		// The scene's own control goes on the same object that Parts returned, next to
		// BodyPartsInit. The award hangs under that object's parent, which is the camera.
		Sounds(go.AddComponent<BD_A1_SceneControl>()).awardObject = Award(go.transform.parent.gameObject);
	}

	[Scene("BD_C1")]
	static void BD_C1()
	{
		GameObject go = Parts("BD_C1", "window", "lights", "mirror");
		Sounds(go.AddComponent<BD_C1_SceneControl>()).awardObject = Award(go.transform.parent.gameObject);
	}

	// A seat of the bus: tapped, its passenger gets off; child 0 is the passenger's icon, child 1 the "get off" bubble.
	static GameObject Seat(GameObject seat, int id)
	{
		// The child order matters: the Icon is created first, so it is child 0, and GetOff is
		// child 1. GetOff sits half a unit up and starts hidden.
		Tappable(seat, "ClickIcon").AddComponent<BD_A2_SeatIcon>().seatIconId = id;
		seat.AddComponent<ObjectScaleInOutControl>();
		Faded(Build.Obj("Icon", seat));
		Build.Obj("GetOff", seat, 0, 0.5f).SetActive(false);
		return seat;
	}

	[Scene("BD_A2")]
	static void BD_A2()
	{
		GameObject camera = Build.Camera();
		var a2 = Control<BD_A2_SceneControl>(camera);
		// A single house prefab is reused with the two house sprites.
		a2.houseObjects = new[] { Faded(Build.Prefab("House")).AddComponent<BD_A2_House>().gameObject };
		a2.spritehouseObjects = Build.Sprites("house1", "house2");
		// On the left, houses run from (-1,0) out to (-8,-2). On the right the path is mirrored.
		// BD_A3 gives these same points the other way round.
		a2.refPoints_beginL = Point("refPoints_beginL", camera, -1, 0);
		a2.refPoints_endL = Point("refPoints_endL", camera, -8, -2);
		a2.refPoints_beginR = Point("refPoints_beginR", camera, 1, 0);
		a2.refPoints_endR = Point("refPoints_endR", camera, 8, -2);
		a2.refPoints_BusTerminalBegin = Point("refPoints_BusTerminalBegin", camera, -1, 0.5f);
		a2.refPoints_BusTerminalEnd = Point("refPoints_BusTerminalEnd", camera, -6, -1);
		a2.customerSeatIconRoot = Build.Obj("SeatIcons", camera, 0, -3);
		a2.customer_seats = new GameObject[6];
		// There are six seats with ids 1 to 6, at x = 1.2i - 4, which gives -2.8, -1.6, -0.4, 0.8,
		// 2.0 and 3.2.
		for (int i = 1; i <= 6; i++) a2.customer_seats[i - 1] = Seat(Build.Obj("BD_A2_SeatIcon" + i, a2.customerSeatIconRoot, 1.2f * i - 4, 0), i);
		// The seat prefab is built like a real seat, with id 1, so copies keep the same children.
		a2.seatIconPrefab = Seat(Build.Prefab("SeatIcon"), 1);
		a2.spriteCustomerIcons = new List<Sprite>();
		a2.waitCustomers = new List<GameObject>();
		// Seven waiting passengers, BD_A2_Waiter1 to BD_A2_Waiter7, each send Click_TakeOn when
		// tapped. Their seat icons are persone01 to persone07.
		for (int i = 1; i <= 7; i++)
		{
			a2.spriteCustomerIcons.Add(Build.Sprite("persone0" + i));
			GameObject waiter = Tappable(Faded(Build.Prefab("BD_A2_Waiter" + i)), "Click_TakeOn");
			waiter.AddComponent<ObjectScaleInOutControl>();
			var wait = waiter.AddComponent<BD_A2_WaitCustomer>();
			wait.hand1 = Build.Obj("hand1", waiter);
			wait.hand2 = Build.Obj("hand2", waiter);
			a2.waitCustomers.Add(waiter);
		}
		a2.busStationPrefab = Faded(Build.Prefab("BusStation"));
		a2.busStationPrefab.AddComponent<BD_A2_BusStation>();
		// The station's WaitPoint child sits 0.3 to the right of the station.
		Build.Obj("WaitPoint", a2.busStationPrefab, 0.3f, 0);
		a2.busTerminalPrefab = Faded(Build.Prefab("BusTerminal"));
		a2.busTerminalPrefab.AddComponent<BD_A2_BusTerminal>();
		a2.btnGoTipPrefab = Build.Prefab("BtnGoTip");
		a2.btnGoTipPrefab.AddComponent<ObjectScaleInOutControl>();
		// The go button sends CarGo to the scene control, not to itself.
		a2.btnGo = Build.Button("CarGo", a2.gameObject, "CarGo", camera, 4, -2);
		a2.driverRoom = Build.Obj("DriverRoom", camera, 0, -2);
		a2.steering = Build.Obj("Steering", a2.driverRoom);
		a2.indicator1 = Build.Obj("Indicator1", a2.driverRoom, 1, 0);
		a2.indicator2 = Build.Obj("Indicator2", a2.driverRoom, 1.5f, 0);
		// The road line only gets an Animator here, with no clip added.
		a2.roadLine = Build.Obj("RoadLine", camera).AddComponent<Animator>();
		a2.busRunningAudioSource = Build.Obj("BusEngine", camera).AddComponent<AudioSource>();
		a2.awardObject = Award(camera);
		a2.awardShowMan = Driver(camera);
		Build.Button("BackToMap", a2.gameObject, "BackToMap", camera, -4, 3);
		Build.Praise(camera);
	}

	// One side of the bus: child 0 of a seat is where a passenger sits; the first seat also has child 1, where one stands.
	static GameObject[] Seats(GameObject bus, string side, int count, float x)
	{
		var seats = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// The seats go down the side at y = 2 - 1.5i, which gives 2, 0.5, -1 and -2.5.
			seats[i] = Build.Obj(side + (i + 1), bus, x, 2 - 1.5f * i);
			// Lower sorting orders are drawn underneath, so a front seat's sitter covers the one
			// behind. The standing passenger, at order 11, covers all of them.
			Build.Obj("sit", seats[i]).AddComponent<SpriteRenderer>().sortingOrder = 10 - i;
			if (i == 0) Build.Obj("stand", seats[i], 0, -0.8f).AddComponent<SpriteRenderer>().sortingOrder = 11;
		}
		return seats;
	}

	[Scene("BD_A3")]
	static void BD_A3()
	{
		GameObject camera = Build.Camera();
		var a3 = Control<BD_A3_SceneControl>(camera);
		a3.houseObjects = new[] { Faded(Build.Prefab("House")).AddComponent<BD_A3_House>().gameObject };
		a3.spritehouseObjects = Build.Sprites("house1", "house2");
		a3.refPoints_beginL = Point("refPoints_beginL", camera, -8, -2);
		a3.refPoints_endL = Point("refPoints_endL", camera, -1, 0);
		a3.refPoints_beginR = Point("refPoints_beginR", camera, 8, -2);
		a3.refPoints_endR = Point("refPoints_endR", camera, 1, 0);
		a3.busRoom = Build.Obj("BusRoom", camera);
		// The left side has three seats at x = -2. The right side has four at x = 2.
		a3.seatLeftObjects = Seats(a3.busRoom, "seatLeft", 3, -2);
		a3.seatRightObjects = Seats(a3.busRoom, "seatRight", 4, 2);
		a3.spriteCustomers = new List<Sprite>();
		// There are 21 sprites in blocks of three (-b, -s, -a) per passenger. For example,
		// passenger 3's "-s" sprite is at index 3·2 + 1 = 7.
		for (int i = 1; i <= 7; i++) a3.spriteCustomers.AddRange(Build.Sprites("buspersone0" + i + "-b", "buspersone0" + i + "-s", "buspersone0" + i + "-a"));
		a3.customerPrefab = Tappable(Build.Prefab("Customer"), "Click");
		a3.customerPrefab.AddComponent<SpriteRenderer>();
		a3.customerPrefab.AddComponent<BD_A3_Customer>();
		a3.awardObject = Award(camera);
		Build.Button("ReplaySpeakSound", a3.gameObject, "ReplaySpeakSound", camera, 4, 3);
		Build.Button("BackToMap", a3.gameObject, "BackToMap", camera, -4, 3);
		Build.Praise(camera);
	}

	/// <summary>
	/// The names and the order are shared by the bad parts, the good parts and the sprite names, so
	/// index i means the same part in all three.
	/// </summary>
	static readonly string[] carParts = { "Backmirror", "Carcover", "Door", "Lights", "WindowA", "Wheel" };

	[Scene("BD_B1")]
	static void BD_B1()
	{
		GameObject camera = Build.Camera();
		var b1 = Control<BD_B1_SceneControl>(camera);
		GameObject lift = Build.Obj("RepairBase", camera, 0, -2);
		b1.bad_parts = new GameObject[6];
		b1.good_parts = new GameObject[6];
		b1.spritesForGame = new List<Sprite>();
		for (int i = 0; i < 6; i++)
		{
			// Each bad and good part share one spot, at x = i - 2.5 (from -2.5 to 2.5) and y = 1.
			// Each part adds sprites Name1, Name2 and Name3, for 18 sprites in all.
			b1.bad_parts[i] = Build.Obj("Bad_" + carParts[i], lift, i - 2.5f, 1);
			b1.good_parts[i] = Build.Obj(carParts[i], lift, i - 2.5f, 1);
			b1.spritesForGame.AddRange(Build.Sprites(carParts[i] + 1, carParts[i] + 2, carParts[i] + 3));
		}
		b1.good_window1 = Build.Obj("window1", lift, 1.5f, 1.5f);
		b1.good_door1 = Build.Obj("door1", lift, -0.5f, 0.5f);
		b1.good_backmirror1 = Build.Obj("backmirror1", lift, -3, 1.5f);
		// The three extra good parts start hidden.
		foreach (GameObject part in new[] { b1.good_window1, b1.good_door1, b1.good_backmirror1 }) part.SetActive(false);
		// good_wheel is the same object as good_parts[5], the "Wheel".
		b1.good_wheel = b1.good_parts[5];
		b1.answerPanel = Build.Obj("AnswerPanel", camera, 0, 3);
		b1.questionPlacePoints = new GameObject[3];
		// The question points sit at x = -3, 0 and 3 inside the answer panel.
		for (int i = 0; i < 3; i++) b1.questionPlacePoints[i] = Build.Obj("QuestionPoint" + (i + 1), b1.answerPanel, 3 * i - 3, 0);
		b1.questionBtnPrefab = Tappable(Faded(Build.Prefab("QuestionBtn")), "Click");
		b1.questionBtnPrefab.AddComponent<BD_B1_QuestionBtn>();
		var item = b1.questionBtnPrefab.GetComponent<tk2dUIItem>();
		// A question button sends Click when tapped, OnDown when pressed and OnUp when let go.
		item.SendMessageOnDownMethodName = "OnDown";
		item.SendMessageOnUpMethodName = "OnUp";
		b1.particlePrefab = Build.Prefab("RepairParticle");
		b1.awardObject = Award(camera);
		GameObject remote = Build.Obj("TeleControl", camera, 5, 0);
		b1.teleControl = Sounds(remote.AddComponent<BD_B1_TeleControl>());
		b1.teleControl.repartBaseObject = lift;
		b1.teleControl.btnHelpTip = Build.Obj("HelpTip", remote, 0, 2);
		b1.teleControl.btnHelpTip.AddComponent<ObjectScaleInOutControl>();
		// The up and down buttons each send a message named after themselves to the remote
		// object's script.
		Build.Button("BtnUp_Click", remote, "BtnUp_Click", remote, 0, 1);
		Build.Button("BtnDown_Click", remote, "BtnDown_Click", remote, 0, -1);
		Build.Praise(camera);
	}

	[Scene("BD_B2")]
	static void BD_B2()
	{
		GameObject camera = Build.Camera();
		var b2 = Control<BD_B2_SceneControl>(camera);
		b2.truck = Build.Obj("Truck", camera);
		b2.wheelControls = new[] { Build.Obj("wheel1", b2.truck, -2, -1).AddComponent<WheelControl>(), Build.Obj("wheel2", b2.truck, 2, -1).AddComponent<WheelControl>() };
		for (int i = 1; i <= 2; i++)
		{
			// The two dirt patches sit at x = -1 and x = 1 on the truck. They fade in from the
			// start and have 2D colliders for the jets to meet.
			GameObject dirt = Faded(Build.Obj("Dirty" + i, b2.truck, 2 * i - 3, 0.5f));
			dirt.GetComponent<FadeChangeControlForSprite>().BeginChangeFaceIn = true;
			dirt.AddComponent<BoxCollider2D>();
			dirt.AddComponent<BD_B2_Dirty>();
		}
		b2.starsObj1 = Build.Obj("Stars1", b2.truck, 0, 2);
		b2.starsObj2 = Build.Obj("Stars2", b2.truck, 0, 2);
		b2.starsObj1.SetActive(false);
		b2.starsObj2.SetActive(false);
		b2.teleControl = Build.Obj("TeleControl", camera, 5, 0);
		var remote = b2.teleControl.AddComponent<BD_B2_TeleControl>();
		// The click message is null, so only the down message, which is the button's name, goes to
		// the remote. The pressed look is a child of the button.
		remote.bubbleButton1 = Down(Build.Button("OnBubbleButtonDown", b2.teleControl, null, b2.teleControl, 0, 1));
		remote.bubbleButton2 = Build.Obj("bubbleButtonDown", remote.bubbleButton1);
		remote.waterButton1 = Down(Build.Button("OnWaterButtonDown", b2.teleControl, null, b2.teleControl, 0, -1));
		remote.waterButton2 = Build.Obj("waterButtonDown", remote.waterButton1);

		b2.bubbleJet = Build.Obj("BubbleJet", camera, 0, 2);
		b2.bubbleJet.AddComponent<AudioSource>().clip = Clip("BD_B2_BubbleJet");
		var foam = b2.bubbleJet.AddComponent<BD_B2_BubbleJetControl>();
		foam.createPointTS = Point("CreatePoint", b2.bubbleJet, 0, -1);
		foam.bubblePrefab = Build.Prefab("Bubble");
		// The bubble prefab holds two hidden bubbles, each with a circle collider and its own
		// script.
		var bubble = foam.bubblePrefab.AddComponent<BD_B2_Bubble>();
		bubble.bubbles = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			bubble.bubbles[i] = Build.Obj("bubble" + (i + 1), foam.bubblePrefab);
			bubble.bubbles[i].AddComponent<CircleCollider2D>();
			bubble.bubbles[i].AddComponent<BD_B2_BubbleOne>();
			bubble.bubbles[i].SetActive(false);
		}
		// The bubbles can start at 0.1 s and stop at 1.5 s, and the jet ends at 2 s. The jet stays
		// inactive until the game shows it.
		Animation(b2.bubbleJet, 2, "CanCreateBubble", 0.1f, "StopCreateBubble", 1.5f, "EndBubbleJet", 2f);
		b2.bubbleJet.SetActive(false);

		b2.waterJet = Build.Obj("WaterJet", camera, 0, 2);
		var water = b2.waterJet.AddComponent<AudioSource>();
		water.clip = Clip("BD_B2_WaterJet");
		// Unlike the bubble jet, the water jet's sound does not start when the object wakes.
		water.playOnAwake = false;
		var jet = b2.waterJet.AddComponent<BD_B2_WaterJetControl>();
		jet.waterObject = Build.Obj("water", b2.waterJet, 0, -2);
		// The water covers an 8 by 4 area below the jet. The Rigidbody2D lets its contacts with
		// the dirt's 2D colliders register.
		jet.waterObject.AddComponent<BoxCollider2D>().size = new Vector2(8, 4);
		jet.waterObject.AddComponent<Rigidbody2D>();
		jet.waterObject.SetActive(false);
		// The water shows from 0.3 s to 1.5 s, the stars follow at 1.8 s, and the cleaning is
		// complete at 2.5 s. The jet stays inactive until the game shows it.
		Animation(b2.waterJet, 2.5f, "ShowWater", 0.3f, "NotShowWater", 1.5f, "ShowStars", 1.8f, "OnWaterCleanComplete", 2.5f);
		b2.waterJet.SetActive(false);
		b2.awardObject = Award(camera);
		Build.Praise(camera);
	}

	// A car on its lane, driving towards direction at the camera's pace.
	static void Car(string name, float x, float y, float direction)
	{
		// The car has no parent, so it stays in the world while the camera moves on.
		GameObject go = Build.Obj(name, null, x, y);
		go.AddComponent<AudioSource>();
		go.AddComponent<SpriteRenderer>().sprite = Build.Sprite("car01");
		go.AddComponent<BoxCollider2D>();
		var car = go.AddComponent<BD_C2_Car>();
		car.wheel1 = Build.Obj("wheel1", go, -0.3f, -0.5f);
		car.wheel2 = Build.Obj("wheel2", go, 0.3f, -0.5f);
		car.wheel1.AddComponent<WheelControl>();
		car.wheel2.AddComponent<WheelControl>();
		car.canMove = true;
		car.direction = direction;
		// The speed is the same as the camera's.
		car.m_speed = 30;
	}

	// The road ahead ends at the stop line, or at the terminal line when the route comes back from BD_C3.
	[Scene("BD_C2")]
	static void BD_C2()
	{
		GameObject camera = Build.Camera();
		// The camera moves itself at speed 30. The bus is its child, so it travels with the
		// camera.
		var move = camera.AddComponent<BD_C2_CameraMove>();
		move.canMove = true;
		move.m_speed = 30;
		Build.Obj("Anchor (UpperLeft)", camera, -6, 4);
		GameObject go = Build.Obj("Bus", camera, 0, -1);
		go.AddComponent<AudioSource>();
		go.AddComponent<BoxCollider2D>().size = new Vector2(4, 2);
		go.AddComponent<Rigidbody2D>();
		var bus = Sounds(go.AddComponent<BD_C2_Bus>());
		bus.wheel1 = Build.Obj("wheel1", go, -1.5f, -1);
		bus.wheel2 = Build.Obj("wheel2", go, 1.5f, -1);
		bus.wheel1.AddComponent<WheelControl>();
		bus.wheel2.AddComponent<WheelControl>();
		bus.awardObject = Award(camera);
		bus.awardShowMan = Driver(camera);
		Animation(go, 1, "Run", 0.1f);
		// The line, with its station, stands at x = 12, outside the moving camera. Its name
		// depends on BD_GlobalVariable.showBusTiminalForC3, and its tall 1 by 4 collider is for
		// the bus to reach.
		GameObject line = Build.Obj(BD_GlobalVariable.showBusTiminalForC3 ? "BusTiminalLine" : "BusStopLine", null, 12, -1);
		line.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
		var station = Build.Obj("BusStation", line, 1, 2).AddComponent<BD_C2_BusStation>();
		// The station's three children are spaced half a unit apart.
		station.c1 = Build.Obj("c1", station.gameObject, -0.5f, 0);
		station.c2 = Build.Obj("c2", station.gameObject, 0, 0);
		station.c3 = Build.Obj("c3", station.gameObject, 0.5f, 0);
		// Both cars drive with direction -1, starting ahead of the bus at x = 8 and x = 6.
		Car("Car1", 8, 1, -1);
		Car("Car2", 6, -1, -1);
		// The house top also stands outside the camera, so the camera passes it by.
		GameObject house = Build.Obj("HouseTop", null, -2, 3);
		house.AddComponent<SpriteRenderer>().sprite = Build.Sprite("houseTop1");
		house.AddComponent<BD_C2_HouseTop>();
		Build.Ads(camera);
		Build.Praise(camera);
	}
}
