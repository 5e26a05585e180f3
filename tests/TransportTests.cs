using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TransportTests : GameTest
{
	static void Drag(string button, Vector3 p) { Play(FormattableString.Invariant($"drag {button} {p.x} {p.y}")); }

	// Drags each pack button that is still to place onto its silhouette "<pack>b" (a frame after it appears, as a finger would).
	static void PlaceAll()
	{
		var buttons = UnityEngine.Object.FindObjectsOfType<ItemButtonControl>();
		Play("wait 0.03");
		foreach (var b in buttons)
			if (b && b.GetComponent<BoxCollider>().enabled) Drag(b.name, Find(b.packName + "b").transform.position);
	}

	static void PlayThrough(string scene)
	{
		for (int i = 0; i < 200 && Application.loadedLevelName == scene; i++) { Play("wait 0.5"); PlaceAll(); }
	}

	static int Count(string line) { return Engine.Output.Count(l => l == line); }

	[Fact]
	public void APageButtonsPulseAndLeadToHomeAndTheGames()
	{
		Play("tap PlayGameA", "wait 1.5");
		Assert.Equal("GameTransport-A-Page", Application.loadedLevelName);
		Assert.True(Printed("[sound] Sounds/FireTruck/A-Page-guide"));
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

	[Theory]
	[InlineData("GameTransport-A1", 101, "GameTransport-A2")]
	[InlineData("GameTransport-A2", 102, "GameTransport-A3")]
	[InlineData("GameTransport-A3", 103, "GameTransport-A4")]
	[InlineData("GameTransport-A4", 104, "GameTransport-A-Page")]
	[InlineData("GameTransport-B1", 201, "GameTransport-B2")]
	[InlineData("GameTransport-B2", 202, "GameTransport-B3")]
	[InlineData("GameTransport-B3", 203, "GameTransport-B4")]
	[InlineData("GameTransport-C1", 301, "GameTransport-C2")]
	[InlineData("GameTransport-C2", 302, "GameTransport-C3")]
	[InlineData("GameTransport-C4", 304, "Home")]
	[InlineData("GameTransport-D1", 401, "GameTransport-D2")]
	[InlineData("GameTransport-D2", 402, "GameTransport-D3")]
	[InlineData("GameTransport-D4", 404, "GameTransport-D-Page")]
	[InlineData("GameTransport-E1", 501, "GameTransport-E2")]
	[InlineData("GameTransport-E2", 502, "GameTransport-E3")]
	[InlineData("GameTransport-E4", 504, "Home")]
	public void EachLevelPlaysThroughToItsNextScene(string scene, int level, string next)
	{
		Play("load " + scene + " " + level);
		PlayThrough(scene);
		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(level + 1, GlobalVariable.level);
		Assert.Equal(level % 100 == 4 ? 3 : 0, Count("[sound] Sounds/Common/finishStar1"));
	}
}
