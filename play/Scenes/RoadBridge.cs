// Scene builders of the road and bridge games: CT_B2 (bridge foundations), CT_B3 (road building), CT_C2 (digger, truck, roller).
using System.Collections.Generic;
using UnityEngine;

public static class RoadBridgeScenes
{
	/// <summary>
	/// Like a plain sprite object, but it also carries FadeChangeControlForSprite.
	/// </summary>
	static GameObject Faded(string name, GameObject parent, float x, float y)
	{
		GameObject go = Build.Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<FadeChangeControlForSprite>();
		return go;
	}

	[Scene("CT_B2")]
	static void CT_B2()
	{
		GameObject camera = Build.Camera();
		// The praise object is built, but unlike the hospital scenes it is not stored on the
		// controller.
		Build.Praise(camera);
		GameObject control = Build.Obj("CT_B2_GameControl", camera);
		control.AddComponent<AudioSource>();
		var game = control.AddComponent<CT_B2_GameControl>();
		game.gameStartSound = Build.Clip("Sounds/CT_B2/gameStart");
		game.troats = new GameObject[2];
		// Indices 0 and 1 hold the "b" bases, 2 and 3 the faded "c" bases. For i = 0 both sit at x
		// = -3; for i = 1 at x = 3. The "b" base is at y = -3 and squashed to a tenth of its
		// height; the "c" base is at y = -2.
		GameObject[] bases = new GameObject[4];
		for (int i = 0; i < 2; i++)
		{
			bases[i] = Build.Obj("bridgeBase" + (i + 1) + "b", camera, -3 + 6 * i, -3);
			bases[i].transform.localScale = new Vector3(1, 0.1f, 1);
			bases[i + 2] = Faded("bridgeBase" + (i + 1) + "c", camera, -3 + 6 * i, -2);
		}
		for (int i = 0; i < 2; i++)
		{
			// The troats start at x = -6 and x = 6, y = 3. Each one's target is at x = -3 or x =
			// 3, y = 0, above the base pair at the same x.
			GameObject troat = Build.Obj("troat" + (i + 1), camera, -6 + 12 * i, 3);
			troat.AddComponent<BoxCollider>();
			troat.AddComponent<AudioSource>();
			troat.AddComponent<SelectObjectControl>().targetObject = Build.Obj("troatTarget" + (i + 1), camera, -3 + 6 * i, 0);
			var t = troat.AddComponent<CT_B2_Troat>();
			// Cement and particle are children of the troat and start hidden.
			t.cement = Build.Obj("cement", troat, 0, -1);
			t.cement.SetActive(false);
			t.particle = Build.Obj("particle", troat);
			t.particle.SetActive(false);
			// Both troats get the same four base objects, so each can act on either bridge's
			// bases.
			t.bridgeBase1b = bases[0]; t.bridgeBase2b = bases[1]; t.bridgeBase1c = bases[2]; t.bridgeBase2c = bases[3];
			t.waterSound = Build.Clip("Sounds/CT_B2/water");
			t.finishSound = Build.Clip("Sounds/CT_B2/finish");
			game.troats[i] = troat;
		}
	}

	/// <summary>
	/// The count of names sets both the number of targets and the sprite group. The order k01..k08
	/// is kept in the sprites.
	/// </summary>
	static readonly string[] parts = { "k01", "k02", "k03", "k04", "k05", "k06", "k07", "k08" };

	// The targets t01..t08 stand in a row at x = -7, -5, .. 7, y = 0.
	[Scene("CT_B3")]
	static void CT_B3()
	{
		GameObject camera = Build.Camera();
		Build.Praise(camera);
		GameObject control = Build.Obj("CT_B3_GameControl", camera);
		control.AddComponent<AudioSource>();
		var init = control.AddComponent<BodyPartsInit>();
		var game = control.AddComponent<CT_B3_GameControl>();
		game.boat = Build.Obj("boat", camera, -8, -2);
		game.leftBorder = Build.Obj("leftBorder", camera, -9, 0);
		game.rightBorder = Build.Obj("rightBorder", camera, 9, 0);
		game.handObject = Build.Obj("hand", camera, 0, -4);
		game.awardObject = Build.Obj("award", camera);
		game.awardObject.SetActive(false);
		game.birds = new[] { Build.Obj("bird1", camera, 9, 4), Build.Obj("bird2", camera, 10, 4.5f) };
		game.gameStartSound = Build.Clip("Sounds/CT_B3/gameStart");
		game.rollerSound = Build.Clip("Sounds/CT_B3/roller");
		game.drawLinerSound = Build.Clip("Sounds/CT_B3/drawLiner");
		game.shipSound = Build.Clip("Sounds/CT_B3/ship");
		// These targets are not stored in any field here. With eight parts the loop makes t01 to
		// t08.
		for (int i = 0; i < parts.Length; i++) Build.Obj("t0" + (i + 1), camera, -7 + 2 * i, 0);

		// One part prefab is built and carries the renderer, collider, selection and bridge
		// scripts. It is handed to BodyPartsInit as bodyPart_Prefab below.
		GameObject part = Build.Prefab("part");
		part.AddComponent<SpriteRenderer>();
		part.AddComponent<BoxCollider>();
		var select = part.AddComponent<SelectPartControl>();
		// The label sits one unit below the part and starts hidden.
		select.fontObject = Build.Obj("label", part, 0, -1);
		select.fontObject.AddComponent<tk2dTextMesh>();
		select.fontObject.SetActive(false);
		var bridge = part.AddComponent<CT_B3_BridgePart>();
		bridge.gameControl = game;
		// These scene objects hang under the camera but are referenced from the prefab's bridge
		// component. The roller stop and liner stop share x = 8.
		bridge.fontObjectPos = Build.Obj("labelPos", camera, 0, 4);
		bridge.carStopPoint1 = Build.Obj("rollerStop", camera, 8, -1);
		bridge.carStopPoint2 = Build.Obj("linerStop", camera, 8, 0);
		bridge.lineObject = Build.Obj("line", camera, -8, -1);
		// The line starts at x = -8 with an x scale of 0, so it has no width at first.
		bridge.lineObject.transform.localScale = new Vector3(0, 0.77f, 1);
		bridge.rollerAnim = Build.Obj("roller", camera, -8, -1);
		bridge.rollerAnim.SetActive(false);

		init.bodyPart_Prefab = part;
		init.partPanel = Build.Obj("partPanel", camera);
		// Two reference points at (-2, -4) and (2, -4).
		init.refPoint = new[] { Build.Obj("refPoint1", camera, -2, -4).transform, Build.Obj("refPoint2", camera, 2, -4).transform };
		init.soundPathFolder = "Sounds/CT_B3";
		// Each part name is turned into a sprite by Build.Sprite, keeping the order k01..k08.
		init.spriteGroup1 = new List<Sprite>(System.Array.ConvertAll(parts, Build.Sprite));
		init.configDataName = "Parts/CT_B3";
	}

	/// <summary>
	/// The button sends "Click" and carries its own AudioSource. Its sounds come from its name:
	/// "diggerBtn" loads "Sounds/CT_C2/diggerBtnAction" and "Sounds/CT_C2/diggerBtnMoveOut". The
	/// right and wrong sounds are shared from Common.
	/// </summary>
	static CT_C2_ActionButton Machine(string name, GameObject parent, float x, float y, CT_C2_ActionButton.TruckType type, CT_C2_GameControl game, tk2dSpriteAnimator anim)
	{
		GameObject go = Build.Button(name, null, "Click", parent, x, y);
		go.AddComponent<AudioSource>();
		var button = go.AddComponent<CT_C2_ActionButton>();
		button.truckType = type;
		button.gameControl = game;
		button.trurkAnim = anim;
		button.actionSound = Build.Clip("Sounds/CT_C2/" + name + "Action");
		button.moveOutSound = Build.Clip("Sounds/CT_C2/" + name + "MoveOut");
		button.rightSound = Build.Clip("Sounds/Common/right");
		button.wrongSound = Build.Clip("Sounds/Common/wrong");
		button.selectRight = Build.Obj("selectRight", go);
		button.selectWrong = Build.Obj("selectWrong", go);
		return button;
	}

	[Scene("CT_C2")]
	static void CT_C2()
	{
		GameObject camera = Build.Camera();
		Build.Praise(camera);
		GameObject control = Build.Obj("CT_C2_GameControl", camera);
		control.AddComponent<AudioSource>();
		var game = control.AddComponent<CT_C2_GameControl>();
		game.digger = Build.Obj("digger", camera, -2, 0);
		var dig = game.digger.AddComponent<tk2dSpriteAnimator>();
		// The digger gets a single clip, played once. The same animator is passed to the digger's
		// button below.
		dig.Library.Add(new tk2dSpriteAnimationClip("CT_C2_Digger", 10, 20, tk2dSpriteAnimationClip.WrapMode.Once, 5, 16));
		game.diggerRun = Build.Obj("diggerRun", camera, -2, 0);
		game.truck = Build.Obj("truck", camera, 2, 0);
		// The mud rides on the truck as a child and starts hidden.
		game.truckMud = Build.Obj("truckMud", game.truck, 0, 0.5f);
		game.truckMud.AddComponent<tk2dSprite>();
		game.truckMud.SetActive(false);
		// The wheels are truck children at x = -0.6, 0 and 0.6, each with its own WheelControl.
		game.wheelObject1 = Build.Obj("wheel1", game.truck, -0.6f, -0.5f);
		game.wheelObject2 = Build.Obj("wheel2", game.truck, 0, -0.5f);
		game.wheelObject3 = Build.Obj("wheel3", game.truck, 0.6f, -0.5f);
		foreach (GameObject wheel in new[] { game.wheelObject1, game.wheelObject2, game.wheelObject3 }) wheel.AddComponent<WheelControl>();
		// The roller starts at x = 12, and its move-in point is at x = 4, y = -2.
		game.roller = Build.Obj("roller", camera, 12, -2);
		var roll = game.roller.AddComponent<tk2dSpriteAnimator>();
		roll.Library.Add(new tk2dSpriteAnimationClip("CT_C2_Roller", 10, 4));
		game.truckMoveOutPoint = Build.Obj("truckMoveOutPoint", camera, 12, 0);
		game.diggerMoveOutPoint = Build.Obj("diggerMoveOutPoint", camera, -12, 0);
		game.rollerMoveInPoint = Build.Obj("rollerMoveInPoint", camera, 4, -2);
		game.groundMud = Build.Obj("groundMud", camera, -1, -1);
		game.groundMud.AddComponent<tk2dSprite>().SetSprite("C-ni0001");
		game.flagRoad = Build.Obj("flagRoad", camera, 4, -2);
		// The truck's button gets no animator. The truck and roller buttons are children of their
		// vehicles, so they move with them. The digger button sits beside the digger, at the same
		// spot.
		game.diggerBtn = Machine("diggerBtn", camera, -2, 0, CT_C2_ActionButton.TruckType.Digger, game, dig).gameObject;
		game.truckBtn = Machine("truckBtn", game.truck, 0, 0, CT_C2_ActionButton.TruckType.Truck, game, null).gameObject;
		game.rollerBtn = Machine("rollerBtn", game.roller, 0, 0, CT_C2_ActionButton.TruckType.Roller, game, roll).gameObject;
		// The assignments below pick clips by index, so this order must match them. For example,
		// c[3] is "rollerEngine" and goes to rollerEngineSound. Inserting a name shifts every
		// later clip.
		string[] clips = { "gameStart1", "gameStart2", "gameEnd", "rollerEngine", "digger", "good", "selectDigger", "selectDiggerMoveOut", "goAhead", "selectTruck", "selectRoller" };
		AudioClip[] c = System.Array.ConvertAll(clips, n => Build.Clip("Sounds/CT_C2/" + n));
		game.gameStartSound1 = c[0]; game.gameStartSound2 = c[1]; game.gameEndSound = c[2]; game.rollerEngineSound = c[3];
		game.diggerSound = c[4]; game.goodSound = c[5]; game.selectDigger = c[6]; game.selectDiggerMoveOut = c[7];
		game.goAhead = c[8]; game.selectTruck = c[9]; game.selectRoller = c[10];
	}
}
