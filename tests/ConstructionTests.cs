/*
 * Plays the construction scenes D5 to D8 through load, wait, tap and drag commands, counting exact
 * "[sound]" and "[scene]" lines and checking which named objects exist or are active. Each test
 * starts its scene at a level from 601 to 604 and expects GlobalVariable.level to rise by one and
 * the next scene to load. The helpers count output lines, read a child's active flag, count the D6
 * check marks and play one D5 dig-and-fill round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConstructionTests : GameTest
{
	static int Count(string line) { return Engine.Output.Count(l => l == line); }

	/// <summary>
	/// Looks up the child under the parent found by name; a missing parent or child ends in a null
	/// reference rather than false.
	/// </summary>
	static bool On(string parent, string child) { return Find(parent).transform.Find(child).gameObject.activeSelf; }

	/// <summary>
	/// Gives 0 to 3, one for each check mark that currently exists.
	/// </summary>
	static int Checks() { return new[] { "Check01", "Check02", "Check03" }.Count(c => Find(c) != null); }

	/// <summary>
	/// One dig-and-fill round with the same timing as the first round below: LeftButton, then 1.2 +
	/// 2 = 3.2 of waits before RightButton, then 1 + 1.2 = 2.2.
	/// </summary>
	static void Round() { Play("tap LeftButton", "wait 3.2", "tap RightButton", "wait 2.2"); }

	[Fact]
	public void D5FiveDigsFillTheHillThenD6()
	{
		// The tap after only 1 second makes no digging sound; after 1.2 more the button's collider
		// is enabled and the next tap digs.
		Play("load GameTransport-D5 601", "wait 1", "tap LeftButton");
		Assert.False(Printed("[sound] Sounds/Construction/digging"));
		Play("wait 1.2");
		Assert.True(Find("LeftButton").GetComponent<BoxCollider>().enabled);
		Play("tap LeftButton", "wait 1.2");
		Assert.Equal(1, Count("[sound] Sounds/Construction/digging"));
		Assert.Null(Find("Pit01"));
		Play("wait 2", "tap RightButton", "wait 1");
		Assert.NotNull(Find("Soil01"));
		Assert.Null(Find("Soil02"));
		Play("wait 1.2");
		// Four more rounds make five in all, so Soil05 exists and five filling sounds are printed.
		for (int i = 0; i < 4; i++) Round();
		Assert.NotNull(Find("Soil05"));
		Assert.Equal(5, Count("[sound] Sounds/Construction/filling"));
		Play("wait 4");
		Assert.Equal(602, GlobalVariable.level);
		Assert.Equal("GameTransport-D6", Application.loadedLevelName);
	}

	[Fact]
	public void D5WrongPressesDoNothing()
	{
		// Presses out of turn (RightButton before a dig, taps during the busy times) are ignored:
		// only one dig happens, which leaves Pit02 and no filling.
		Play("load GameTransport-D5 601", "wait 2.2", "tap RightButton", "tap LeftButton", "wait 0.5", "tap RightButton", "wait 2.5", "tap LeftButton");
		Assert.Equal(0, Count("[sound] Sounds/Construction/filling"));
		Assert.Equal(1, Count("[sound] Sounds/Construction/digging"));
		Assert.NotNull(Find("Pit02"));
		// The first RightButton fills once; a second RightButton without a dig in between adds
		// neither a filling sound nor Soil02.
		Play("tap RightButton", "wait 2.2", "tap RightButton", "wait 1");
		Assert.Equal(1, Count("[sound] Sounds/Construction/filling"));
		Assert.Null(Find("Soil02"));
	}

	[Fact]
	public void D6ThreeWantedMaterialsThenD7Once()
	{
		string[] all = { "Brick", "Cement", "Steel", "Wood", "Glass" };
		Play("load GameTransport-D6 602", "wait 1.5");
		// The wanted materials are read from which Thumb objects exist, so the test works for
		// whichever three the scene picks.
		string[] wanted = all.Where(m => Find(m + "Thumb") != null).ToArray();
		Assert.Equal(3, wanted.Length);
		Play("tap " + all.First(m => !wanted.Contains(m)), "wait 1");
		Assert.True(Printed("[sound] Sounds/Construction/D6-error"));
		Assert.Equal(0, Checks());
		Play("tap " + wanted[0], "wait 1");
		Assert.Equal(1, Checks());
		Play("tap " + wanted[1], "tap " + wanted[2], "wait 1");
		Assert.Equal(3, Checks());
		// The last picked material is expected at scale 0.5 one second after its tap.
		Assert.Equal(0.5f, Find(wanted[2]).transform.localScale.x, 3);
		Play("wait 5");
		Assert.Equal(3, Count("[sound] Sounds/Construction/D6-bingo"));
		Assert.Single(Engine.Output, l => l.StartsWith("[sound] Sounds/Common/good"));
		Assert.Equal(603, GlobalVariable.level);
		// The scene change to D7 must be printed exactly once, even though three bingo sounds
		// play.
		Assert.Equal(1, Count("[scene] GameTransport-D7"));
	}

	[Fact]
	public void D7MouldsPillarsAndShovelThenD8()
	{
		Play("load GameTransport-D7 603", "wait 2");
		Assert.NotNull(Find("Hand"));
		// Matching the first mould makes Gang01 appear; matching the second completes all four and
		// removes the Hand hint.
		Play("drag GangWhole01 -2 0", "wait 1");
		Assert.True(Printed("[sound] Sounds/Construction/D7-gangMatching") && Find("Gang01") != null);
		Play("drag GangWhole02 2 0", "wait 1");
		Assert.True(new[] { "Gang01", "Gang02", "Gang03", "Gang04" }.All(g => Find(g) != null));
		Assert.Null(Find("Hand"));
		Assert.NotEqual(0f, Find("Wheel01").transform.eulerAngles.z);
		Play("wait 3", "drag Throat01 -2 0.5", "wait 3");
		Assert.True(On("PillarLeft", "Drying"));
		Assert.Null(Find("Throat02"));
		Play("wait 2", "drag Throat02 2 0.5", "wait 8");
		Assert.Null(Find("GangDragPanel"));
		Assert.True(On("PillarRight", "Drying"));
		Play("drag Shover 0 -2", "wait 1");
		// A first drag to (0, -2) alone does not fill the hole.
		Assert.False(On("Hole", "Sa01"));
		// Each of the five trips out to (-5, -2) and back to (0, -2) turns on the next Sa child,
		// Sa01 to Sa05, after which the shovel is gone.
		for (int i = 1; i <= 5; i++)
		{
			Play("drag Shover -5 -2", "drag Shover 0 -2", "wait 1.5");
			Assert.True(On("Hole", "Sa0" + i));
		}
		Assert.Null(Find("Shover"));
		Play("wait 5");
		Assert.Equal(604, GlobalVariable.level);
		Assert.Equal("GameTransport-D8", Application.loadedLevelName);
	}

	[Fact]
	public void D8TenStepsBuildTheHouseThenDPage()
	{
		string[] pieces = { "Foundation", "Pillars", "Walls", "RoofFrame", "Roof", "Chimney", "Window", "Door", "Stairs", "Painter" };
		Play("load GameTransport-D8 604", "wait 1.5");
		// The caption is checked before the language switch below.
		Assert.Equal("打地基", Find("Caption").GetComponent<tk2dTextMesh>().text);
		Play("drag Foundation 0 -3", "wait 1");
		// A drop away from its place leaves the Foundation at (6, -3) rather than at the drop
		// point.
		Assert.Equal(new Vector3(6, -3, 0), Find("Foundation").transform.position);
		// Switching the language here makes the caption after the second step use the Traditional
		// Chinese text checked below.
		GlobalVariable.osLanguage = GlobalVariable.OSLanguage.TraditionalChinese;
		for (int i = 0; i < 10; i++)
		{
			// Place(i) gives the target position for piece i, so each drag lands on its place and
			// removes that piece's Place marker.
			Vector3 place = ConstructionScenes.Place(i);
			Play("drag " + pieces[i] + " " + place.x + " " + place.y, "wait 1");
			Assert.Null(Find(pieces[i] + "Place"));
			if (i == 1) Assert.Equal("砌牆", Find("Caption").GetComponent<tk2dTextMesh>().text);
		}
		Assert.NotNull(Find("PaintedWall"));
		Assert.NotNull(Find("StartEffect(Clone)"));
		Assert.Equal("Worker1_1", Find("Worker1").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Play("wait 1.5");
		Assert.NotNull(Find("Award"));
		Play("wait 5");
		Assert.Equal(605, GlobalVariable.level);
		Assert.Equal("GameTransport-D-Page", Application.loadedLevelName);
	}
}
