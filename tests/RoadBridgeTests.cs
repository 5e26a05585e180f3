/*
 * Covers the construction levels CT_B2 (806), CT_B3 (807) and CT_C2 (809). A drag drops an object
 * at the world point (x, y) and a tap presses a button. Each test then checks positions, scales,
 * sprite frames, sounds and the control's step or state. Full runs end on the next scene and
 * level, while the short tests show that a drop off the mark or a tap out of turn changes nothing.
 */
using UnityEngine;
using Xunit;
using State = CT_C2_GameControl.CT_C2_GameState;

public class RoadBridgeTests : GameTest
{
	static float X(string name) { return Find(name).transform.position.x; }

	[Fact]
	public void BridgeFoundationsPourOneAfterTheOtherThenCT_B3()
	{
		// Dropping the first chute at (-3, 0) pours only the first foundation within 12 s:
		// bridgeBase1b grows in y from 0.1 to 1.26, bridgeBase2b stays at 0.1, and the second
		// chute appears.
		Play("load CT_B2 806", "wait 2", "drag troat1 -3 0", "wait 12");
		Assert.Equal(1.26f, Find("bridgeBase1b").transform.localScale.y, 3);
		Assert.Equal(0.1f, Find("bridgeBase2b").transform.localScale.y, 3);
		Assert.Equal(1f, Find("bridgeBase1c").GetComponent<SpriteRenderer>().color.a);
		Assert.Null(Find("troat1"));
		Assert.True(Printed("[sound] Sounds/CT_B2/water") && Printed("[sound] Sounds/CT_B2/finish"));
		Assert.Equal(4, Object.FindObjectOfType<CT_B2_GameControl>().step);
		Assert.NotNull(Find("troat2"));
		Play("drag troat2 3 0", "wait 12");
		Assert.Equal(1.26f, Find("bridgeBase2b").transform.localScale.y, 3);
		Assert.Equal(1f, Find("bridgeBase2c").GetComponent<SpriteRenderer>().color.a);
		Play("wait 6");
		Assert.Equal("CT_B3", Application.loadedLevelName);
		Assert.Equal(807, GlobalVariable.level);
	}

	[Fact]
	public void ChuteDroppedOffItsMarkSlidesBackAndPoursNothing()
	{
		// A drop at (0, 3) is off the mark: the chute returns to x -6, no cement is made and no
		// second chute appears.
		Play("load CT_B2 806", "wait 2", "drag troat1 0 3", "wait 2");
		Assert.Equal(-6f, X("troat1"), 3);
		Assert.Null(Find("cement"));
		Assert.Equal(0.1f, Find("bridgeBase1b").transform.localScale.y, 3);
		Assert.Null(Find("troat2"));
	}

	[Fact]
	public void RoadRoundsRollerAndLineThenAwardAndDPage()
	{
		Play("load CT_B3 807", "wait 2");
		Assert.True(GameManager.Instance().GetHasGoneToNewGameFlag("CT1"));
		Assert.Equal(-4f, Find("hand").transform.position.y, 3);
		Assert.True(X("boat") > -8);
		// Pieces come in rounds, so k03 does not exist until k01 and k02 are placed. The eight
		// pieces go to x -7 through 7 in steps of 2.
		Play("drag k01 -7 0", "wait 1");
		Assert.True(Find("k01").GetComponent<SelectPartControl>().fontObject.activeSelf);
		Assert.Null(Find("k03"));
		Play("drag k02 -5 0", "wait 1", "drag k03 -3 0", "drag k04 -1 0", "wait 1", "drag k05 1 0", "drag k06 3 0", "wait 1");
		Assert.Equal("沥青", Find("k06").GetComponent<SelectPartControl>().fontObject.GetComponent<tk2dTextMesh>().text);
		Play("drag k07 5 0", "wait 1");
		Assert.Null(Find("t07"));
		Assert.True(Printed("[sound] Sounds/CT_B3/roller"));
		Play("wait 20");
		Assert.Equal(8f, X("roller"), 3);
		// The last piece draws the line out to scale 33.6 in x, with t08 ending at x 8.
		Play("drag k08 7 0", "wait 21");
		Assert.Equal(8f, X("t08"), 3);
		Assert.Equal(33.6f, Find("line").transform.localScale.x, 3);
		Assert.True(Printed("[sound] Sounds/CT_B3/drawLiner") && X("bird1") < 9);
		Assert.NotNull(Find("award"));
		Play("wait 6");
		Assert.Equal("GameTransport-D-Page", Application.loadedLevelName);
		Assert.Equal(808, GlobalVariable.level);
	}

	[Fact]
	public void DiggerTruckAndRollerInTurnThenCT_C3()
	{
		// Three digger taps four seconds apart fill the truck and leave the state at
		// TruckMoveOutReady. After that, the truck, the digger and the roller each move on their
		// own button.
		Play("load CT_C2 809", "wait 4", "tap diggerBtn", "wait 4", "tap diggerBtn", "wait 4", "tap diggerBtn", "wait 5");
		Assert.Equal("C-ni0004", Find("groundMud").GetComponent<tk2dSprite>().CurrentSpriteName);
		Assert.Equal("C-nioncar0003", Find("truckMud").GetComponent<tk2dSprite>().CurrentSpriteName);
		Assert.Equal(State.TruckMoveOutReady, Object.FindObjectOfType<CT_C2_GameControl>().gameState);
		Play("tap truckBtn", "wait 12");
		Assert.Equal(12f, X("truck"), 3);
		Assert.NotEqual(0f, Find("wheel1").transform.eulerAngles.z);
		Play("tap diggerBtn", "wait 18");
		Assert.Null(Find("digger"));
		Assert.Equal(-12f, X("diggerRun"), 3);
		Assert.Equal(4f, X("roller"), 3);
		Play("tap rollerBtn", "wait 20");
		Assert.Equal(-27.67f, Find("flagRoad").transform.localScale.x, 2);
		Play("wait 5");
		Assert.Equal("CT_C3", Application.loadedLevelName);
		Assert.Equal(810, GlobalVariable.level);
	}

	[Fact]
	public void MachineTappedOutOfTurnDoesNothing()
	{
		// Truck and roller taps during Digger1_Ready leave both the state and the truck (at x 2)
		// as they were. A second digger tap right after the first adds no second action sound.
		Play("load CT_C2 809", "wait 4", "tap truckBtn", "tap rollerBtn", "wait 1");
		Assert.Equal(State.Digger1_Ready, Object.FindObjectOfType<CT_C2_GameControl>().gameState);
		Assert.Equal(2f, X("truck"), 3);
		Assert.False(Printed("[sound] Sounds/Common/right"));
		Play("tap diggerBtn", "tap diggerBtn", "wait 3");
		Assert.Single(Engine.Output.FindAll(l => l == "[sound] Sounds/CT_C2/diggerBtnAction"));
	}
}
