/*
 * Plays transport-game scenes through scripted Play commands and checks the results: loaded scene
 * names, GlobalVariable.level, transforms, sprite and animation state, and the sound and scene
 * lines collected in Engine.Output. PlaceAll finds every pack button whose collider is still
 * enabled and drags it onto its silhouette. PlayThrough repeats that until the scene unloads, so a
 * test can finish a whole level without knowing its layout. Count tallies exact output lines,
 * which turns stars and repeated scene loads into numbers a test can assert.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TransportTests : GameTest
{
	/// <summary>
	/// Invariant formatting keeps the coordinates culture-independent, so 0.5 is written as "0.5"
	/// and never "0,5" inside the command.
	/// </summary>
	static void Drag(string button, Vector3 p) { Play(FormattableString.Invariant($"drag {button} {p.x} {p.y}")); }

	// Drags each pack button that is still to place onto its silhouette "<pack>b" (a frame after it appears, as a finger would).
	static void PlaceAll()
	{
		// The button list is taken before the wait; the `b &&` check skips any button destroyed
		// during that wait.
		var buttons = UnityEngine.Object.FindObjectsOfType<ItemButtonControl>();
		Play("wait 0.03");
		foreach (var b in buttons)
			if (b && b.GetComponent<BoxCollider>().enabled) Drag(b.name, Find(b.packName + "b").transform.position);
	}

	static void PlayThrough(string scene)
	{
		// The cap is 200 rounds of 0.5 s, at most 100 s of play, so a level that never ends stops
		// looping and the caller's assertions fail instead of the test hanging.
		for (int i = 0; i < 200 && Application.loadedLevelName == scene; i++) { Play("wait 0.5"); PlaceAll(); }
	}

	/// <summary>
	/// Only whole-line matches count, and each repeat counts, so three finishStar1 lines give 3.
	/// </summary>
	static int Count(string line) { return Engine.Output.Count(l => l == line); }

	[Fact]
	public void APageButtonsPulseAndLeadToHomeAndTheGames()
	{
		Play("tap PlayGameA", "wait 1.5");
		Assert.True(Printed("[sound] Sounds/FireTruck/A-Page-guide"));
		// The buttons pulse in turn: at 1.5 s only GoToGame1 is scaled up, and GoToGame2 grows
		// once 3 more seconds have passed.
		Assert.True(Find("GoToGame1").transform.localScale.x > 1);
		Assert.Equal(1, Find("GoToGame2").transform.localScale.x);
		Play("wait 3");
		Assert.True(Find("GoToGame2").transform.localScale.x > 1);
		Play("tap GoToGame1");
		Assert.Equal("GameTransport-A1", Application.loadedLevelName);
		Assert.Equal(101, GlobalVariable.level);
		Play("load GameTransport-A-Page", "tap GoToGame2");
		Assert.Equal("FH_A1", Application.loadedLevelName);
		Assert.Equal(701, GlobalVariable.level);
		Play("load GameTransport-A-Page", "tap GoToHome");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void PacksSpeakGoBackOnAWrongDropAndPlaceOnTheirSilhouette()
	{
		Play("load GameTransport-A1 101", "wait 4.5", "tap ItemButton-A-a01", "drag ItemButton-A-a02 0 -1", "wait 0.5");
		var game = Find("GameControl").GetComponent<GameSceneTP_A1>();
		Assert.True(Printed("[sound] Sounds/FireTruck/A-a01"));
		// Both the tap and the drag to (0, -1) away from a silhouette count, which gives 2, and
		// the dragged button returns to (3, -3, 0).
		Assert.Equal(2, game.hasPlacedWrongCount);
		Assert.Equal(new Vector3(3, -3, 0), Find("ItemButton-A-a02").transform.position);
		Drag("ItemButton-A-a01", Find("A-a01b").transform.position);
		Play("wait 1.5");
		Assert.True(Printed("[sound] Sounds/Common/hand2") && Printed("[sound] Sounds/Common/fireTruck1"));
		Assert.Equal("A-a01", Find("A-a01b").GetComponent<tk2dSprite>().CurrentSpriteName);
		Drag("ItemButton-A-a02", Find("A-a02b").transform.position);
		Play("wait 1");
		// The next group is led by the whole truck, which fades in by itself; the group after it comes as buttons.
		Assert.Equal(1, Find("A-a00").GetComponent<tk2dSprite>().color.a);
		Assert.Null(Find("ItemButton-A-a01"));
		Assert.NotNull(Find("ItemButton-A-a03"));
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(3, 1)]
	public void C4LightFlashesOnItsPackAndMistakesCostStars(int mistakes, int stars)
	{
		Play("load GameTransport-C4 304", "wait 4.5");
		// Each drag to (0, -1) is one mistake; per the data, 1 mistake leaves 2 stars and 3
		// mistakes leave 1.
		for (int i = 0; i < mistakes; i++) Play("drag ItemButton-C-d07 0 -1", "wait 0.3");
		var light = Find("FlashLight").GetComponent<tk2dSpriteAnimator>();
		PlaceAll();
		// Placing the first group does not start the flash; it starts only after the next group
		// appears and is placed.
		Assert.Null(light.CurrentClip);
		Play("wait 0.5");
		PlaceAll();
		Assert.Equal("FlashLightForC4", light.CurrentClip.name);
		PlayThrough("GameTransport-C4");
		Assert.Equal(stars, Count("[sound] Sounds/Common/finishStar1"));
	}

	[Fact]
	public void A3FireTruckDrivesItsPathThenTheLevelEnds()
	{
		Play("load GameTransport-A3 103", "wait 4.5");
		PlaceAll();
		Play("wait 0.5");
		GameObject truck = Find("FireTruck");
		// An x scale of -1 mirrors the truck sprite.
		Assert.Equal(-1, truck.transform.localScale.x);
		Play("wait 2.9");
		Assert.Equal(Find("PathPoint3").transform.position, truck.transform.position);
		Assert.Equal("FireTruck-Left", truck.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.True(Printed("[sound] Sounds/Common/fireTruck1") && Printed("[sound] Sounds/FireTruck/103-guide2"));
	}

	[Fact]
	public void A4EachWaterMakesTheFiremanRescueOne()
	{
		Play("load GameTransport-A4 104", "wait 4.5");
		// Single also asserts that exactly one water button exists; its last character picks the
		// matching role and fireman sprite, so a pack ending in '2' gives RescueRole2 and
		// fireman2.
		char water = UnityEngine.Object.FindObjectsOfType<ItemButtonControl>().Single().packName.Last();
		GameObject role = Find("RescueRole" + water);
		PlaceAll();
		Assert.Equal("fireman" + water, Find("Fireman").GetComponent<tk2dSprite>().CurrentSpriteName);
		Play("wait 0.8");
		Assert.Equal(1, role.transform.Find("Water").GetComponent<tk2dSprite>().color.a);
		Play("wait 1.3");
		Assert.False(role.transform.Find("Fire").gameObject.activeSelf);
		Assert.Equal("GirlSmile", role.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		// After one rescue, exactly one enabled button is left for the next water.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<ItemButtonControl>(), b => b.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void E4PlaneFliesInThenTheCaptainAppears()
	{
		Play("load GameTransport-E4 504", "wait 4.5");
		PlaceAll();
		Play("wait 2.5");
		// At 2.5 s the plane is mid-flight, and by 5.1 s it has reached x = 0.
		Assert.InRange(Find("Plane").transform.position.x, -6, -4);
		Assert.False(Printed("[sound] Sounds/AirPlane/captin-laugh"));
		Play("wait 2.6");
		Assert.Equal(0, Find("Plane").transform.position.x);
		Assert.Equal("PlaneMasterForE4", Find("PlaneMaster").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.True(Printed("[sound] Sounds/AirPlane/planeTakeOff"));
	}

	[Fact]
	public void MenuSlidesAndStepsThroughTheLevels()
	{
		Play("load GameTransport-A1 101");
		GameObject panel = Find("TopPanel");
		var list = Find("OnMenu").GetComponent<tk2dSprite>();
		// The third argument is the precision in decimal places.
		Assert.Equal(5.5f, panel.transform.position.y, 3);
		Assert.Equal("list", list.CurrentSpriteName);
		Assert.Null(Find("OnNextScene"));
		Play("tap OnMenu", "wait 0.4");
		Assert.Equal(3.5f, panel.transform.position.y, 3);
		Assert.Equal("closeList", list.CurrentSpriteName);
		Play("tap OnMenu", "wait 0.4");
		Assert.Equal("list", list.CurrentSpriteName);
		// A1 steps back to its group's page, which sets level 100; B1 further down goes back to
		// Home instead.
		Play("tap OnPrevScene");
		Assert.Equal("GameTransport-A-Page", Application.loadedLevelName);
		Assert.Equal(100, GlobalVariable.level);
		Play("load GameTransport-A2 102", "tap OnPrevScene");
		Assert.Equal("GameTransport-A1", Application.loadedLevelName);
		Play("tap OnNextScene", "tap ReplayGame");
		Assert.Equal(102, GlobalVariable.level);
		// The three loads are the explicit load, OnNextScene from A1, and ReplayGame.
		Assert.Equal(3, Count("[scene] GameTransport-A2"));
		Play("load GameTransport-B1 201", "tap OnPrevScene");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void BackHomeFromTheLevelAndFromTheMenuStopsTheVoice()
	{
		// OnBackHome exists under both GameControl and TopPanel, so full paths pick each one.
		Play("load GameTransport-A1 101", "tap tk2dCamera/GameControl/OnBackHome");
		Assert.Equal("Home", Application.loadedLevelName);
		Play("load GameTransport-A1 101", "wait 4.5", "tap ItemButton-A-a01", "tap tk2dCamera/TopPanel/OnBackHome");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.DoesNotContain(Find("SoundManager").GetComponents<AudioSource>(), s => s.isPlaying);
	}

	public static TheoryData<int> Levels = new TheoryData<int> { 101, 102, 103, 104, 201, 202, 203, 301, 302, 304, 401, 402, 404, 501, 502, 504 };

	[Theory]
	[MemberData(nameof(Levels))]
	public void EachLevelPlaysThroughToItsNextScene(int level)
	{
		// For example, 304 gives 'A' + 3 - 1 = 'C' and 304 % 100 = 4, so the scene is
		// "GameTransport-C4".
		string scene = "GameTransport-" + (char)('A' + level / 100 - 1) + level % 100;
		Play("load " + scene + " " + level);
		// The next scene name is read right after load, before play begins.
		string next = GlobalVariable.goToNextSceneName;
		PlayThrough(scene);
		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(level + 1, GlobalVariable.level);
		// Only the fourth level of a group awards stars, and a run with no mistakes prints three.
		Assert.Equal(level % 100 == 4 ? 3 : 0, Count("[sound] Sounds/Common/finishStar1"));
	}
}
