// Scene builders of the construction games D5-D8: dig and fill, pick the materials, pour the pillars, build the house.
using UnityEngine;

public static class ConstructionScenes
{
	/// <summary>
	/// All sounds of these games are under this folder.
	/// </summary>
	const string S = "Sounds/Construction/";

	static AudioClip Clip(string name) { return Build.Clip(S + name); }

	// A piece the player drags: the drag item follows the finger, the UI item starts and ends the drag.
	static GameObject Draggable(string name, GameObject parent, float x, float y, bool collider = true)
	{
		// The collider is optional: the D7 mould pieces are built without one.
		GameObject go = Build.Obj(name, parent, x, y);
		go.AddComponent<tk2dSprite>();
		if (collider) go.AddComponent<BoxCollider>();
		var item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = go;
		item.SendMessageOnDownMethodName = "DragingStart";
		item.SendMessageOnReleaseMethodName = "DragingFinish";
		go.AddComponent<tk2dUIDragItem>();
		return go;
	}

	static GameObject[] Parts(GameObject parent, string prefix, int n)
	{
		var parts = new GameObject[n];
		// The numbers are two-digit, for example Pit01 to Pit05.
		for (int i = 0; i < n; i++) parts[i] = Build.Obj(prefix + (i + 1).ToString("00"), parent);
		return parts;
	}

	static GameObject Button(string name, GameObject target, GameObject parent, float x)
	{
		// The button sits on the row at y = -3 and has no click message. LeftButton, for example,
		// sends OnLeftButtonDown and OnLeftButtonUp to its target.
		GameObject go = Build.Button(name, target, null, parent, x, -3);
		var item = go.GetComponent<tk2dUIItem>();
		item.SendMessageOnDownMethodName = "On" + name + "Down";
		item.SendMessageOnUpMethodName = "On" + name + "Up";
		return go;
	}

	[Scene("GameTransport-D5")]
	static void D5()
	{
		GameObject camera = Build.Camera();
		GameObject root = Build.Obj("TPSceneD5", camera);
		root.AddComponent<AudioSource>();
		var game = root.AddComponent<TPSceneD5_GameControl>();
		game.SoundStartBuildHouse = Clip("D5-startBuildHouse");
		game.SoundStartClickGreen = Clip("D5-clickGreen");
		game.SoundPullStick = Clip("D5-pullStick");
		game.SoundPullStickAgain = Clip("D5-pullStickAgain");
		game.SoundClickGreenButtonAgain = Clip("D5-clickGreenAgain");
		game.SoundContinue = Clip("D5-continue");
		game.sayEncourageForEndGame = Build.Praise(camera);
		// Both stick buttons send to the root, where the game control is.
		game.LeftButton = Button("LeftButton", root, root, -2);
		game.RightButton = Button("RightButton", root, root, 2);

		game.Pit = Build.Obj("Pit", root, -4, -1);
		// The pit, at x = -4, and the hill, at x = 4, each have five stage children, which are
		// handed to their scripts in order.
		GameObject[] p = Parts(game.Pit, "Pit", 5);
		var pit = game.Pit.AddComponent<TPSceneD5_Pit>();
		pit.Pit01 = p[0]; pit.Pit02 = p[1]; pit.Pit03 = p[2]; pit.Pit04 = p[3]; pit.Pit05 = p[4];
		game.Hill = Build.Obj("Hill", root, 4, -1);
		GameObject[] s = Parts(game.Hill, "Soil", 5);
		var hill = game.Hill.AddComponent<TPSceneD5_Hill>();
		hill.Soil01 = s[0]; hill.Soil02 = s[1]; hill.Soil03 = s[2]; hill.Soil04 = s[3]; hill.Soil05 = s[4];

		game.Car = Build.Obj("Car", root);
		var car = game.Car.AddComponent<TPSceneD5_Car>();
		car.ArmUp = Build.Obj("ArmUp", game.Car); car.ArmDown = Build.Obj("ArmDown", game.Car);
		car.Body = Build.Obj("Body", game.Car); car.Wheels = Build.Obj("Wheels", game.Car);
		car.Shovel = Build.Obj("Shovel", game.Car); car.Soil = Build.Obj("Soil", game.Car);
		car.TurnBody = Build.Obj("TurnBody", game.Car);
		car.soundDigging = Clip("digging");
		car.soundFilling = Clip("filling");
		// The digger: one clip of five digs (2 s each), paused at the end of each until the next press.
		car.DigBody = Build.Obj("DigBody", game.Car);
		car.DigBody.AddComponent<MeshRenderer>();
		car.truck_animator1 = car.DigBody.AddComponent<Animator>();
		// The digger's animator starts disabled.
		car.truck_animator1.enabled = false;
		// The clip is 10 s long, with a0 at 0.1 s. Dig i has ShowFront at 2i + 0.2, ShowHole at 2i
		// + 1, EndDig at 2i + 1.5, and StartDig with a(i+1) together at 2i + 2. For example, dig 2
		// runs 4.2, 5, 5.5, 6. The last StartDig falls at 10 s, the end of the clip.
		var dig = Build.Anim("D5_truck1_anim", 10, "a0", 0.1f);
		for (int i = 0; i < 5; i++)
			foreach (var e in new[] { "ShowFront", "ShowHole", "EndDig", "StartDig", "a" + (i + 1) })
				dig.AddEvent(new AnimationEvent { functionName = e, time = 2 * i + (e == "ShowFront" ? 0.2f : e == "ShowHole" ? 1f : e == "EndDig" ? 1.5f : 2f) });
		car.truck_animator1.AddClip(dig, true);
		// The truck control and the sand control both point back to the car's control. The truck
		// control also knows the pit.
		var digger = car.DigBody.AddComponent<D5_TruckControl>();
		digger.truck1Control = car;
		digger.Pit = game.Pit;
		car.DigBody.AddComponent<D5_SandControl>().truckControl = car;
		// The dump: the turned-over truck drops its load on the hill.
		GameObject dump = Build.Obj("DumpBody", game.Car);
		car.truck_animator2 = dump.AddComponent<Animator>();
		// The dump clip lasts 1 s: the sand shows at 0.5 s and the action ends at 1 s.
		car.truck_animator2.AddClip(Build.Anim("D5_truck2_anim", 1, "ShowSandAction", 0.5f, "EndAction", 1f));
		var d2 = dump.AddComponent<D5_truck2Control>();
		d2.Hill = game.Hill;
		// The dump control holds the hill, the digger object and the car's control.
		d2.truck1 = car.DigBody;
		d2.truckContrl = car;
	}

	static readonly string[] materials = { "Brick", "Cement", "Steel", "Wood", "Glass" };

	[Scene("GameTransport-D6")]
	static void D6()
	{
		GameObject camera = Build.Camera();
		GameObject root = Build.Obj("TPSceneD6", camera);
		root.AddComponent<AudioSource>();
		var game = root.AddComponent<TPSceneD6_GameControl>();
		game.SoundReady = Clip("D6-ready");
		game.SoundDisplayMeterial = Clip("D6-displayMaterial");
		game.sayEncourageForEndGame = Build.Praise(camera);
		game.board = Build.Obj("Board", root);
		// Check01 to Check03 are made as children of the board but are not handed to any script.
		Parts(game.board, "Check", 3);
		var board = game.board.AddComponent<TPSceneD6_Board>();
		// The background board starts at x = 8, to the right.
		board.BGBoard = Build.Obj("BGBoard", game.board, 8, 0);
		board.LineBox01 = Build.Obj("LineBox01", game.board); board.LineBox02 = Build.Obj("LineBox02", game.board); board.LineBox03 = Build.Obj("LineBox03", game.board);
		board.StartEffect = Build.Prefab("StartEffect");
		board.SoundMenuDisplay = Clip("D6-menuDisplay");
		board.SoundChooseBingo = Clip("D6-bingo");
		board.SoundFlyToMenu = Clip("D6-flyToMenu");
		board.SoundChooseError = Clip("D6-error");
		var items = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The five materials sit at x = -6, -4, -2, 0 and 2 on the row at y = -2. A null
			// target sends OnItemClick to the item's own scripts, and a press sends ZoomOnOver.
			// Each thumbnail, for example BrickThumb, hangs under the board.
			GameObject go = items[i] = Build.Button(materials[i], null, "OnItemClick", root, -6 + 2 * i, -2);
			go.GetComponent<tk2dUIItem>().SendMessageOnDownMethodName = "ZoomOnOver";
			go.AddComponent<tk2dSprite>();
			go.AddComponent<FadeChangeControl>().BeginChangeFaceIn = true;
			var click = go.AddComponent<TPSceneD6_ClickItem>();
			click.thumbnailName = Build.Obj(materials[i] + "Thumb", game.board);
			click.SoundClick = Clip("click");
		}
		board.item01 = items[0]; board.item02 = items[1]; board.item03 = items[2]; board.item04 = items[3]; board.item05 = items[4];
	}

	static GameObject Throat(string name, GameObject parent, GameObject target, float x)
	{
		// The throat hangs at y = 3 above its pillar. It has a collider and a Rigidbody so its
		// contact with the target's collider registers while it is dragged.
		GameObject go = Build.Obj(name, parent, x, 3);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<tk2dUIDragItem>();
		go.AddComponent<Common_DragingEnable>().CheckCollideTarget01 = target;
		GameObject chute = Build.Obj("Chute", go);
		var throat = go.AddComponent<TPSceneD7_Throat>();
		throat.cement = Build.Obj("Cement", chute);
		// The cement sits under the chute and gets a sprite clip named cement, plus a fade.
		throat.cement.AddComponent<tk2dSpriteAnimator>().Library.Add(new tk2dSpriteAnimationClip("cement", 10, 4));
		throat.cement.AddComponent<FadeChangeControl>();
		throat.CementDisplay = Clip("D7-cement");
		return go;
	}

	static GameObject Pillar(string name, GameObject parent, float x)
	{
		// The Wetting and Drying children each have their own fade control.
		GameObject go = Build.Obj(name, parent, x, 0);
		var pillar = go.AddComponent<TPSceneD7_Pillar>();
		pillar.Wetting = Build.Obj("Wetting", go);
		pillar.Wetting.AddComponent<FadeChangeControl>();
		pillar.Drying = Build.Obj("Drying", go);
		pillar.Drying.AddComponent<FadeChangeControl>();
		return go;
	}

	// A pile of five sand stages with the collider that the shovel meets.
	static GameObject[] Sand(GameObject go)
	{
		// The collider goes on the pile itself. The stages are Sa01 to Sa05.
		go.AddComponent<BoxCollider>();
		return Parts(go, "Sa", 5);
	}

	[Scene("GameTransport-D7")]
	static void D7()
	{
		GameObject camera = Build.Camera();
		GameObject root = Build.Obj("TPSceneD7", camera);
		root.AddComponent<AudioSource>();
		var game = root.AddComponent<TPSceneD7_GameControl>();
		game.SoundReady = Clip("D7-ready");
		game.SoundRecoverSand = Clip("D7-recoverSand");
		game.sayEncourageForEndGame = Build.Praise(camera);

		game.ShoveMudPanel = Build.Obj("ShoveMudPanel", root);
		var mud = game.ShoveMudPanel.AddComponent<TPSceneD7_ShoveMudControl>();
		// The hill is at (-5,-2) and the hole at (0,-2). Each gets five sand stages and its
		// script.
		mud.Hill = Build.Obj("Hill", game.ShoveMudPanel, -5, -2);
		GameObject[] h = Sand(mud.Hill);
		var hill = mud.Hill.AddComponent<TPSceneD7_Hill>();
		hill.Sa01 = h[0]; hill.Sa02 = h[1]; hill.Sa03 = h[2]; hill.Sa04 = h[3]; hill.Sa05 = h[4];
		mud.Hole = Build.Obj("Hole", game.ShoveMudPanel, 0, -2);
		h = Sand(mud.Hole);
		var hole = mud.Hole.AddComponent<TPSceneD7_Hole>();
		hole.Sa01 = h[0]; hole.Sa02 = h[1]; hole.Sa03 = h[2]; hole.Sa04 = h[3]; hole.Sa05 = h[4];
		mud.BG = Build.Obj("BG", game.ShoveMudPanel);
		mud.Shover = Draggable("Shover", game.ShoveMudPanel, -5, 2);
		mud.Shover.GetComponent<tk2dSprite>().SetSprite("chan_Empty");
		mud.Shover.AddComponent<Rigidbody>();
		// The shovel starts with the chan_Empty sprite. Its chan_Dump clip plays once.
		mud.Shover.AddComponent<tk2dSpriteAnimator>().Library.Add(new tk2dSpriteAnimationClip("chan_Dump", 10, 6, tk2dSpriteAnimationClip.WrapMode.Once));
		var shovel = mud.Shover.AddComponent<Common_DragingEnable>();
		shovel.CheckCollideTarget01 = mud.Hill;
		shovel.CheckCollideTarget02 = mud.Hole;
		// This is read after Draggable has placed the shovel. Every parent sits at the origin, so
		// the value is (-5,2,0).
		shovel.StartPosition = mud.Shover.transform.position;
		mud.SoundShoverDisplay = Clip("D7-shovel");
		mud.SoundSoilDumping = Clip("D7-dumping");

		game.GangDragPanel = Build.Obj("GangDragPanel", root);
		GameObject panel = game.GangDragPanel;
		var gang = panel.AddComponent<TPSceneD7_GangDragControl>();
		gang.Gang01 = Build.Obj("Gang01", panel); gang.Gang02 = Build.Obj("Gang02", panel);
		gang.Gang03 = Build.Obj("Gang03", panel); gang.Gang04 = Build.Obj("Gang04", panel);
		gang.GangTargetLeft = Build.Obj("GangTargetLeft", panel, -2, 0);
		gang.GangTargetRight = Build.Obj("GangTargetRight", panel, 2, 0);
		gang.Hand = Build.Obj("Hand", panel, -6, -2);
		// Both moulds start at the same spot as the hand, without colliders. Each may be dragged
		// to either target.
		gang.GangWhole01 = Draggable("GangWhole01", panel, -6, -2, false);
		gang.GangWhole02 = Draggable("GangWhole02", panel, -6, -2, false);
		foreach (GameObject mould in new[] { gang.GangWhole01, gang.GangWhole02 })
		{
			var drag = mould.AddComponent<Common_DragingEnable>();
			drag.DragingToTarget01 = gang.GangTargetLeft;
			drag.DragingToTarget02 = gang.GangTargetRight;
		}
		// The throat targets sit at x = ±2, y = 0.5, with colliders for the throats to meet.
		gang.ThroatTargetLeft = Build.Obj("ThroatTargetLeft", panel, -2, 0.5f);
		gang.ThroatTargetLeft.AddComponent<BoxCollider>();
		gang.ThroatTargetRight = Build.Obj("ThroatTargetRight", panel, 2, 0.5f);
		gang.ThroatTargetRight.AddComponent<BoxCollider>();
		gang.Throat01 = Throat("Throat01", panel, gang.ThroatTargetLeft, -2);
		gang.Throat02 = Throat("Throat02", panel, gang.ThroatTargetRight, 2);
		gang.PillarLeft = Pillar("PillarLeft", panel, -2);
		gang.PillarRight = Pillar("PillarRight", panel, 2);
		// The concrete truck starts far to the right, at x = 14.
		gang.ConchCar = Build.Obj("ConchCar", panel, 14, 0.07f);
		var conch = gang.ConchCar.AddComponent<TPSceneD7_ConchCar>();
		conch.wheels01 = Build.Obj("Wheel01", gang.ConchCar); conch.wheels02 = Build.Obj("Wheel02", gang.ConchCar); conch.wheels03 = Build.Obj("Wheel03", gang.ConchCar);
		// The pour panel keeps a reference to the shovelling panel.
		gang.ShovelMudPanel = game.ShoveMudPanel;
		gang.SoundAffuseCement = Clip("D7-affuseCement");
		gang.SoundGangMatching = Clip("D7-gangMatching");
		gang.SoundThroatDisplay = Clip("D7-throatDisplay");
		gang.SoundCarRunningIn = Clip("D7-carRunningIn");
		gang.CementPourInto = Clip("D7-pour");
		gang.handShowSound = Clip("handShow");
	}

	// The ten steps of the house: control, piece, narration, caption (Simplified, Traditional).
	static readonly string[,] steps = {
		{ "BaseFloor", "Foundation", "SoundFoundation", "打地基", "打地基" },
		{ "StandedPillar", "Pillars", "SoundPillar", "立柱子", "立柱子" },
		{ "BuildWall", "Walls", "SoundWall", "砌墙", "砌牆" },
		{ "CoverRoof", "RoofFrame", "SoundRoofStructure", "搭屋架", "搭屋架" },
		{ "CoverTop", "Roof", "SoundRoofCover", "盖屋顶", "蓋屋頂" },
		{ "ErectChimney", "Chimney", "SoundChimney", "建烟囱", "建煙囪" },
		{ "SetWindow", "Window", "SoundWindow", "装窗户", "裝窗戶" },
		{ "SetDoor", "Door", "SoundDoor", "装门", "裝門" },
		{ "LayStair", "Stairs", "SoundStair", "铺楼梯", "鋪樓梯" },
		{ "PaintingWall", "Painter", "SoundPaint", "刷油漆", "刷油漆" } };

	// Where step i's piece goes.
	public static Vector3 Place(int i) { return new Vector3(-4 + 2 * (i % 5), 2 - 2 * (i / 5), 0); }

	[Scene("GameTransport-D8")]
	static void D8()
	{
		GameObject camera = Build.Camera();
		GameObject root = Build.Obj("TPSceneD8", camera);
		root.AddComponent<AudioSource>();
		var game = root.AddComponent<TPSceneD8_GameControl>();
		game.SoundReady = Clip("D8-ready");
		game.SoundSelectProject = Clip("D8-cheer");
		game.placeEffectSound = Clip("placeEffect");
		game.textGroupSC = new string[10];
		game.textGroupTC = new string[10];
		for (int i = 0; i < 10; i++)
		{
			// Column 0 names both the control type, TPSceneD8_<step>Control, and the game's
			// <step>Panel field. Column 1 names the piece's objects. Column 2 names the game's
			// sound field.
			string step = steps[i, 0], piece = steps[i, 1];
			GameObject panel = Build.Obj(step + "Panel", root);
			System.Type type = typeof(TPSceneD8_GameControl).Assembly.GetType("TPSceneD8_" + step + "Control");
			// The control type is found by name through reflection and added without a generic
			// parameter.
			Component control = panel.AddComponent(type);
			GameObject select = Build.Obj(piece + "Select", panel, 6, -3);
			Build.Obj("refPoint1", select);
			GameObject dragger = Draggable(piece, panel, 6, -3);
			// The piece is dragged to its Place object. For example, step 0 goes to (-4,2), step 7
			// (Door) to (0,0) and step 9 to (4,0).
			dragger.AddComponent<Common_DragingEnable>().DragingToTarget01 = Build.Obj(piece + "Place", panel, Place(i).x, Place(i).y);
			// Steps 0 to 8 fill a field named Dragger. The painting step, index 9, fills Painter
			// instead.
			type.GetField(i < 9 ? "Dragger" : "Painter").SetValue(control, dragger);
			type.GetField("SelectPanel").SetValue(control, select);
			type.GetField("StartEffect").SetValue(control, Build.Prefab("StartEffect"));
			typeof(TPSceneD8_GameControl).GetField(step + "Panel").SetValue(game, panel);
			// For example, the SoundDoor field gets the clip D8-Door.
			typeof(TPSceneD8_GameControl).GetField(steps[i, 2]).SetValue(game, Clip("D8-" + piece));
			game.textGroupSC[i] = steps[i, 3];
			game.textGroupTC[i] = steps[i, 4];
		}
		// The loop must run first, because it is what sets PaintingWallPanel.
		game.PaintingWallPanel.GetComponent<TPSceneD8_PaintingWallControl>().Wall = Build.Obj("PaintedWall", game.PaintingWallPanel);
		// Each worker gets one sprite clip, Worker1_1 and Worker2_1.
		game.worker1_anim = Build.Obj("Worker1", root).AddComponent<tk2dSpriteAnimator>();
		game.worker1_anim.Library.Add(new tk2dSpriteAnimationClip("Worker1_1", 10, 8));
		game.worker2_anim = Build.Obj("Worker2", root).AddComponent<tk2dSpriteAnimator>();
		game.worker2_anim.Library.Add(new tk2dSpriteAnimationClip("Worker2_1", 10, 8));
		game.text_obj = Build.Obj("Caption", root, 0, 3.5f);
		game.text_obj.AddComponent<tk2dTextMesh>();
		game.awardObj = Build.Obj("Award", root);
		// The award object starts hidden.
		game.awardObj.SetActive(false);
		game.sayEncourageForEndGame = Build.Praise(camera);
	}
}
