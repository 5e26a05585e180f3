// Scene builders of the hospital games FH_B3..FH_C3, with the objects their controllers hold.
using System.Collections.Generic;
using UnityEngine;

public static class HospitalScenes
{
	/// <summary>
	/// Makes a child object at (x, y) under the parent with a SpriteRenderer on it; no sprite is
	/// set here, so it draws nothing until one is assigned.
	/// </summary>
	static GameObject Art(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = Build.Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	// The camera with the banner, and the scene's controller (with its AudioSource) under it.
	static T Control<T>(string name, out GameObject camera) where T : Component
	{
		// The order is camera, then the banner on it, then the controller object as the camera's
		// child. The AudioSource is added before the controller component, so both sit on the one
		// object the callers use as root.
		camera = Build.Camera();
		Build.Ads(camera);
		GameObject go = Build.Obj(name, camera);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	[Scene("FH_B3")]
	static void WoundCare()
	{
		GameObject camera;
		var control = Control<FH_B3_Control>("FH_B3_Control", out camera);
		GameObject root = control.gameObject;
		// The sprites keep the listed order, with snow and green names mixed as written.
		control.spriteGroup1 = Build.Sprites("snowbg", "snowHurt1", "greenbg", "greenHurt1", "snowHurt2", "greenHurt2");
		control.gameStartSound1 = Build.Clip("Sounds/FH/FH_B3_start1");
		control.gameStartSound2 = Build.Clip("Sounds/FH/FH_B3_start2");
		control.clickEffectSound = Build.Clip("Sounds/FH/click");
		control.arrowSound = Build.Clip("Sounds/FH/arrow");
		control.successSound = Build.Clip("Sounds/FH/success");
		control.bgObject = Art("bg", root);
		control.bodyObject = Art("body", root);
		// Both faces, and "han", start at the same spot (0, 2) and all are active.
		control.faceObject_snow = Art("face_snow", root, 0, 2);
		control.faceObject_green = Art("face_green", root, 0, 2);
		control.hanObject = Art("han", root, 0, 2);
		// Tools at the odd places show until used, what they leave at the even ones shows after.
		control.needChangeObjects = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			control.needChangeObjects[i] = Art("step" + i, root, i, 1);
			// && binds tighter than ||, so the test reads (odd and not 7) or 0. The active steps
			// are 0, 1, 3, 5, 9, 11 and 13. Steps 2, 4, 6, 7, 8, 10, 12 and 14 start hidden. Each
			// step sits at x = i, y = 1.
			control.needChangeObjects[i].SetActive(i % 2 == 1 && i != 7 || i == 0);
		}
		control.arrowShowPoints = new GameObject[8];
		// These arrow points have no renderer, only a position: x = i, y = 2.
		for (int i = 0; i < 8; i++) control.arrowShowPoints[i] = Build.Obj("arrowPoint" + i, root, i, 2);
		control.arrowHelpTip = Build.Prefab("arrowHelpTip");
		control.sayEncourageForEndGame = Build.Praise(camera);
		// The third argument names the message, the same as the object's name. The button hangs
		// under the camera, not under the controller.
		Build.Button("ShowScreenAnimation", root, "ShowScreenAnimation", camera);
	}

	[Scene("FH_B4")]
	static void Stretcher()
	{
		GameObject camera;
		var control = Control<FH_B4_Control>("FH_B4_Control", out camera);
		GameObject root = control.gameObject;
		control.spriteGroup1 = Build.Sprites("SnowBg", "GreenBg", "snowStretcher", "greenStretcher");
		control.bg = Art("bg", root);
		control.stretcher = Art("stretcher", root);
		// This is a bare marker with no renderer, 3 units below the root.
		control.refDownPoint = Build.Obj("refDownPoint", root, 0, -3);
		// Both rolls share the position (0, 2).
		control.rollObject1 = Art("roll1", root, 0, 2);
		control.rollObject2 = Art("roll2", root, 0, 2);
		control.boy1 = Art("boy1", root);
		control.boy2 = Art("boy2", root);
		control.hurter_snow = Art("hurter_snow", root);
		control.hurter_green = Art("hurter_green", root);
		control.gameStartSound = Build.Clip("Sounds/FH/FH_B4_start");
		control.rollDownEffectSound = Build.Clip("Sounds/FH/rollDown");
		control.sayEncourageForEndGame = Build.Praise(camera);
	}

	[Scene("FH_C1")]
	static void Arrival()
	{
		GameObject camera;
		var control = Control<FH_C1_Control>("FH_C1_Control", out camera);
		GameObject root = control.gameObject;
		control.spriteGroup1 = Build.Sprites("snowRole", "greenRole");
		control.role = Art("role", root);
		control.arrowHelp = Art("arrowHelp", root, 1, 1);
		control.arrowHelp.AddComponent<FH_ArrowTip>();
		control.gameStartSound = Build.Clip("Sounds/FH/FH_C1_start");
		control.snowBoySound = Build.Clip("Sounds/FH/snowBoy");
		control.greenBoySound = Build.Clip("Sounds/FH/greenBoy");
		control.sayEncourageForEndGame = Build.Praise(camera);
		Build.Button("GoToNextScene", root, "GoToNextScene", camera);
	}

	// A broken part: the wound, the bone that is turned straight (tapped), the part set.
	static void HurtPart(string name, GameObject parent, float x, float z)
	{
		// The button sends "Click_B". It has no target argument, and the hurt part component sits
		// on the same object. Only x comes from the caller; y is 0.
		GameObject part = Build.Button(name, null, "Click_B", parent, x, 0);
		var hurt = part.AddComponent<FH_C2_HurtPart>();
		hurt.clickSound = Build.Clip("Sounds/FH/bone");
		// The order is fixed: index 0 is the wound, 1 the bone, 2 the set part.
		hurt.parts = new[] { Art(name + "_wound", part), Art(name + "_bone", part), Art(name + "_set", part) };
		// Only the bone is turned, by z degrees around the z axis. For example, "hand1" is tilted
		// 30 and "hand2" is tilted -30.
		hurt.parts[1].transform.localEulerAngles = new Vector3(0, 0, z);
	}

	[Scene("FH_C2")]
	static void SetTheBreak()
	{
		GameObject camera;
		var control = Control<FH_C2_Control>("FH_C2_Control", out camera);
		GameObject root = control.gameObject;
		control.handBreakSay = Build.Clip("Sounds/FH/handBreak");
		control.footerBreakSay = Build.Clip("Sounds/FH/footBreak");
		control.gameStartSound = Build.Clip("Sounds/FH/FH_C2_start");
		control.soundCamera = Build.Clip("Sounds/FH/camera");
		// The hand group holds two parts, at x = -1 and x = 1. The foot group holds one part, at x
		// = 0 with a 40 degree tilt. The controller holds only the groups, not the parts.
		control.hurt_hand = Build.Obj("hurt_hand", root);
		HurtPart("hand1", control.hurt_hand, -1, 30);
		HurtPart("hand2", control.hurt_hand, 1, -30);
		control.hurt_footer = Build.Obj("hurt_footer", root);
		HurtPart("foot", control.hurt_footer, 0, 40);
		control.sayEncourageForEndGame = Build.Praise(camera);
	}

	[Scene("FH_C3")]
	static void Result()
	{
		GameObject camera;
		var control = Control<FH_C3_Control>("FH_C3_Control", out camera);
		GameObject root = control.gameObject;
		control.lineObject = Art("line", root, 0, 2);
		control.snowPerson = Art("snowPerson", root);
		control.greenPerson = Art("greenPerson", root);
		control.particlePrefab = Build.Prefab("starEffect");
		control.starSound = Build.Clip("Sounds/FH/star");
		control.handSound = Build.Clip("Sounds/FH/hand");
		control.sayEncourageForEndGame = Build.Praise(camera);
	}
}
