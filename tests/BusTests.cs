/*
 * Drives the bus scenes through load, wait, tap and drag commands, then checks printed lines, the
 * loaded scene name, named objects and the global fields each scene leaves behind. Tests share
 * static state: GlobalVariable.level and several BD_GlobalVariable fields are set before a load to
 * put a scene into a given round, and read afterwards to check what it saved. The helpers Until,
 * PlaceParts and DragParts wrap the common patterns of waiting for a condition and placing three
 * parts in a round.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BusTests : GameTest
{
	/// <summary>
	/// Rechecks up to 200 times with a 0.1 wait between checks, so the condition gets at most 200 ×
	/// 0.1 = 20 seconds of waits; the final Assert fails the test if it still does not hold.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 200 && !done(); i++) Play("wait 0.1");
		Assert.True(done());
	}

	static void PlaceParts(string scene, int level, params string[] parts)
	{
		Play("load " + scene + " " + level);
		DragParts(level, parts);
	}

	/// <summary>
	/// Drops the three parts at x -2, 0 and 2 (y 1), then expects the award and, after 3.5 more,
	/// the level raised by one, for example 901 to 902.
	/// </summary>
	static void DragParts(int level, params string[] parts)
	{
		Play("wait 2", "drag " + parts[0] + " -2 1", "drag " + parts[1] + " 0 1");
		// The third part is not present after the first two drops; it is dragged only after a
		// further 1.5 wait.
		Assert.Null(Find(parts[2]));
		Play("wait 1.5", "drag " + parts[2] + " 2 1", "wait 1.5");
		Assert.True(Find("Award").activeSelf);
		Play("wait 3.5");
		Assert.Equal(level + 1, GlobalVariable.level);
	}

	[Fact]
	public void A1PartsRoundByRoundThenA2()
	{
		PlaceParts("BD_A1", 901, "frontWheel", "backWheel", "door");
		Assert.True(Printed("[sound] BD_Sounds/BD_A1_SceneControl/gameEndSound"));
		Assert.Equal("BD_A2", Application.loadedLevelName);
	}

	[Fact]
	public void C1SavesItsFlagAndGoesToC2()
	{
		PlaceParts("BD_C1", 906, "window", "lights", "mirror");
		Assert.Equal("BD_C2", Application.loadedLevelName);
		Assert.True(GameManager.Instance().GetHasGoneToNewGameFlag("BD1"));
	}

	[Fact]
	public void PartsGamesGoPastAnEmptyRound()
	{
		// Copies the C1 config under a unique name, inserting an empty entry right after the first
		// round "k01|k02", so the game meets an empty round; the finally block deletes the copy
		// even when an assertion fails.
		string file = Path.Combine(Engine.ResourcesRoot, "Parts", "BD_C1-" + Guid.NewGuid() + ".txt");
		File.WriteAllText(file, File.ReadAllText(Path.Combine(Engine.ResourcesRoot, "Parts", "BD_C1.txt")).Replace("[\"k01|k02\",", "[\"k01|k02\",\"\","));
		try
		{
			GlobalVariable.level = 906;
			Engine.LoadNow("BD_C1");
			// The scene control is pointed at the edited copy before the first wait, and the same
			// three drops as the normal C1 run must still finish the level.
			Find("BD_C1_SceneControl").GetComponent<BodyPartsInit>().configDataName = "Parts/" + Path.GetFileNameWithoutExtension(file);
			DragParts(906, "window", "lights", "mirror");
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void A2PicksUpSevenLetsOneOffAndHandsOnToA3()
	{
		Play("load BD_A2 902", "wait 2", "tap CarGo");
		var a2 = Object.FindObjectOfType<BD_A2_SceneControl>();
		// The empty id marks the stop where a seated passenger is let off instead of a waiter
		// being tapped: tapping SeatIcon1 must disable the Go button's collider until SeatIcon2 is
		// tapped.
		foreach (string id in new[] { "1", "3", "4", "", "2", "7", "5", "6" })
		{
			Until(() => a2.carState == BD_A2_SceneControl.CarState.Stop);
			if (id == "")
			{
				Assert.True(a2.customer_seats[1].transform.GetChild(1).gameObject.activeSelf);
				Play("tap BD_A2_SeatIcon1");
				Assert.False(a2.btnGo.GetComponent<BoxCollider>().enabled);
				Play("tap BD_A2_SeatIcon2");
			}
			else Play("tap BD_A2_Waiter" + id + "(Clone)");
			Play("tap CarGo");
		}
		Assert.Equal(7, a2.currentCustomerId);
		Play("wait 2.5");
		Assert.Equal("BD_A3", Application.loadedLevelName);
		// This is the pickup order 1, 3, 4, 2, 7, 5, 6 without 3, the passenger let off at the
		// empty-id stop.
		Assert.Equal(new[] { "1", "4", "2", "7", "5", "6" }, BD_GlobalVariable.customerForA3);
	}

	[Fact]
	public void A3SeatGivenUpThenTerminalRunToMap()
	{
		// A fixed seed makes the random draws repeat from run to run, which the house2 check below
		// relies on.
		UnityEngine.Random.InitState(9);
		// Sets the list A3 reads, the same list the A2 test ends with.
		BD_GlobalVariable.customerForA3 = new[] { "1", "4", "2", "7", "5", "6" };
		Play("load BD_A3 902", "wait 4", "tap customer1", "tap ReplaySpeakSound");
		Assert.True(Printed("[sound] BD_Sounds/BD_A3_SceneControl/wrongSound"));
		// Exactly two selectSound1 lines are expected after tapping customer1 and the replay
		// button.
		Assert.Equal(2, Engine.Output.Count(l => l == "[sound] BD_Sounds/BD_A3_SceneControl/selectSound1"));
		Assert.Contains(Object.FindObjectsOfType<BD_A3_House>(), h => h.GetComponent<SpriteRenderer>().sprite.name == "house2");
		Play("tap customer2", "tap customer7", "wait 1.5");
		Assert.True(Printed("[sound] BD_Sounds/BD_A3_SceneControl/goodBoySound") && BD_GlobalVariable.isReadyToTerminal);
		Play("wait 3.5");
		Assert.Equal("BD_A2", Application.loadedLevelName);
		var seats = Object.FindObjectOfType<BD_A2_SceneControl>().customer_seats;
		Assert.Equal("persone04", seats[1].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Play("wait 8");
		Assert.True(Find("AwardShowMan").activeSelf && Find("man1").activeSelf);
		Play("wait 3");
		Assert.Equal("BD_Map", Application.loadedLevelName);
		// After the terminal run the customer array moves to 2 and the terminal flag is cleared.
		Assert.True(BD_GlobalVariable.customerArrayId == 2 && !BD_GlobalVariable.isReadyToTerminal);
	}

	[Fact]
	public void BackToMapLeavesA2AndA3()
	{
		Play("load BD_A2 902", "tap BackToMap", "wait 0.1");
		Assert.Equal("BD_Map", Application.loadedLevelName);
		// Leaving A2 through BackToMap is expected to leave customerArrayId at 2.
		Assert.Equal(2, BD_GlobalVariable.customerArrayId);
		BD_GlobalVariable.customerForA3 = new[] { "2", "7", "3", "6", "1", "5" };
		Play("load BD_A3 902", "tap BackToMap", "wait 0.1");
		Assert.Equal("BD_Map", Application.loadedLevelName);
	}

	[Fact]
	public void B1LiftAndRepairQuizThenB2()
	{
		Play("load BD_B1 904", "wait 3", "tap BtnUp_Click", "wait 2");
		// The third argument is the decimal precision: the lift raises RepairBase to -1.4, and the
		// wrong answer QT2 followed by BtnDown brings it back to -2.
		Assert.Equal(-1.4f, Find("RepairBase").transform.position.y, 3);
		Play("tap QT2", "tap BtnDown_Click", "wait 1.5");
		Assert.True(Printed("[sound] BD_Sounds/BD_B1_SceneControl/wrongSound"));
		Assert.Equal(-2f, Find("RepairBase").transform.position.y, 3);
		// Three correct answers, each followed by 3 seconds, must remove all six Bad_ parts.
		for (int i = 0; i < 3; i++) Play("tap QT1", "wait 3");
		Assert.NotNull(Find("RepairParticle(Clone)"));
		Assert.All(new[] { "Backmirror", "Carcover", "Door", "Lights", "WindowA", "Wheel" }, p => Assert.Null(Find("Bad_" + p)));
		Assert.True(Find("Award").activeSelf);
		Play("wait 2");
		Assert.True(Application.loadedLevelName == "BD_B2" && GlobalVariable.level == 905);
	}

	[Fact]
	public void B2FoamThenRinseThenMap()
	{
		Play("load BD_B2 905", "wait 7", "tap OnWaterButtonDown");
		// Rinsing before any foam has been applied creates no water jet.
		Assert.Null(Find("WaterJet"));
		Play("tap OnBubbleButtonDown", "wait 3");
		Assert.NotEmpty(Object.FindObjectsOfType<BD_B2_BubbleOne>());
		Play("tap OnWaterButtonDown", "wait 3");
		Assert.Empty(Object.FindObjectsOfType<BD_B2_BubbleOne>());
		// An alpha of 0 means the dirt sprite has fully faded out after the rinse.
		Assert.Equal(0f, Find("Dirty1").GetComponent<SpriteRenderer>().color.a);
		Assert.True(Find("Award").activeSelf && Printed("[sound] BD_Sounds/BD_B2_SceneControl/starSound"));
		Play("wait 3");
		Assert.True(Application.loadedLevelName == "BD_Map" && GlobalVariable.level == 906);
	}

	[Fact]
	public void C2RideToTheStopLoadsC3()
	{
		Play("load BD_C2 907", "wait 3");
		// After 3 seconds the camera is expected to sit between x 4 and 5.
		Assert.InRange(Find("tk2dCamera").transform.position.x, 4f, 5f);
		Assert.NotEqual(0f, Find("tk2dCamera/Bus/wheel1").transform.eulerAngles.z);
		// Exactly one car sound line may be printed during the first 3 seconds of the ride.
		Assert.Single(Engine.Output, l => l.StartsWith("[sound] BD_Sounds/BD_C2_Car"));
		Play("wait 3");
		Assert.Null(Find("Car1"));
		Play("wait 1");
		Assert.True(Printed("[sound] BD_Sounds/BD_C2_Bus/stopSound") && Application.loadedLevelName == "BD_C3");
	}

	[Fact]
	public void C2TerminalLineResetsRouteThenMap()
	{
		// Presets the flags and round 2 so that C2 plays the terminal line; afterwards all three
		// are expected to be reset and busId set to 3.
		BD_GlobalVariable.showBusTiminalForC3 = BD_GlobalVariable.isHasGoneToC3 = true;
		BD_GlobalVariable.round_C2 = 2;
		Play("load BD_C2 907", "wait 7.5");
		Assert.True(Find("Award").activeSelf && Find("man2").activeSelf);
		Assert.Equal(3, BD_GlobalVariable.busId);
		Assert.True(BD_GlobalVariable.c2Complete && !BD_GlobalVariable.isHasGoneToC3 && !BD_GlobalVariable.showBusTiminalForC3 && BD_GlobalVariable.round_C2 == 0);
		Play("wait 4");
		Assert.Equal("BD_Map", Application.loadedLevelName);
	}
}
