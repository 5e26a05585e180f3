/*
 * Drives the home screen from a fresh start: its buttons and the level each one sets, the parent
 * gate in front of the shop and the parents zone, settings kept across a second Host.Start, and
 * the map of trucks. A pulsing object is recognised by an x scale other than 1 at the moment of
 * the check.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShellTests : GameTest
{
	static float Scale(string name) { return Find(name).transform.localScale.x; }

	// The sum of the parent question that the open dialog asks.
	static string Answer()
	{
		// Gives the sum as text for the answer command, and throws if the newest dialog holds no
		// sum.
		Match m = Regex.Match(Engine.Output.FindLast(l => l.StartsWith("[dialog]")), @"(\d+) \+ (\d+) = \?");
		return (int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value)).ToString();
	}

	[Fact]
	public void StartLoadsHomeOnceWithDefaultsAndPulsesWhatIsNew()
	{
		// After five seconds, Home must have loaded exactly once, with Simplified Chinese and both
		// sound and speaker on.
		Play("wait 5");
		Assert.Single(Engine.Output.FindAll(l => l == "[scene] Home"));
		Assert.Equal(GlobalVariable.OSLanguage.SimplifiedChinese, GlobalVariable.osLanguage);
		Assert.Equal(1, GlobalVariable.canSound);
		Assert.Equal(1, GlobalVariable.canSpeaker);
		Assert.Null(Find("lockIcon"));
		Assert.NotEqual(1f, Scale("GoToMap"));
		Assert.NotEqual(1f, Scale("newIcon"));
		Play("tap SettingClick", "wait 1", "tap OnBackHome", "wait 1");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Null(Find("lockIcon"));
		// Returning to Home must leave just one ShareControl.
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "ShareControl");
	}

	/// <summary>
	/// PlayGameD, GoToMap and SettingClick expect level 101; each other button sets its own game's
	/// first level.
	/// </summary>
	[Theory]
	[InlineData("PlayGameA", 101, "GameTransport-A-Page")]
	[InlineData("PlayGameB", 201, "GameTransport-B1")]
	[InlineData("PlayGameC", 301, "GameTransport-C1")]
	[InlineData("PlayGameD", 101, "GameTransport-D-Page")]
	[InlineData("PlayGameE", 501, "GameTransport-E1")]
	[InlineData("GoToMap", 101, "Map")]
	[InlineData("SettingClick", 101, "Setting")]
	public void HomeButtonsSetTheLevelAndLoadTheirScene(string button, int level, string scene)
	{
		Play("tap " + button, "wait 1");
		Assert.Equal(level, GlobalVariable.level);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTheFirstTapOnHomeCounts()
	{
		// Both buttons are sent in the same frame, and only the first, PlayGameC, takes effect.
		Find("HomeScene").SendMessage("PlayGameC");
		Find("HomeScene").SendMessage("PlayGameE");
		Play("wait 1");
		Assert.Equal(301, GlobalVariable.level);
		Assert.Equal("GameTransport-C1", Application.loadedLevelName);
	}

	[Fact]
	public void ParentGateLetsOnlyTheRightAnswerIn()
	{
		Assert.NotNull(Find("readFlag"));
		// Cancel, an empty Submit, a Submit of 0 and a Submit of 1000 all leave the game on Home
		// with the new message still unread.
		Play("tap ShoppingClick", "answer " + GameUtility.LocalizedString("Cancel"), "wait 1");
		Play("tap ShoppingClick", "answer " + GameUtility.LocalizedString("Submit"), "answer " + GameUtility.LocalizedString("Submit") + " 0", "wait 1");
		Play("tap ForParentsClick", "answer " + GameUtility.LocalizedString("Submit") + " 1000", "wait 1");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.False(GameManager.Instance().GetParentsZoneNewMsgHasRead());
		Play("tap ShoppingClick", "answer " + GameUtility.LocalizedString("Submit"));
		// Answer reads the newest dialog, so it parses whichever question is open after the empty
		// Submit. The right sum opens ParentsZone and marks the message read, which removes
		// readFlag from Home.
		Play("answer " + GameUtility.LocalizedString("Submit") + " " + Answer(), "wait 1");
		Assert.Equal("ParentsZone", Application.loadedLevelName);
		Assert.True(GameManager.Instance().GetParentsZoneNewMsgHasRead());
		Play("load Home", "wait 1");
		Assert.Null(Find("readFlag"));
		Play("tap ForParentsClick");
		Play("answer " + GameUtility.LocalizedString("Submit") + " " + Answer(), "wait 1");
		Assert.Equal("ParentsZone", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSwitchLanguageAndSoundAndAreKeptAcrossRuns()
	{
		Play("tap SettingClick", "wait 1", "tap LanguageTC", "tap MusicOff", "tap VoiceOff");
		Assert.Equal("settingTitle-tc", Find("settingTitle").GetComponent<tk2dSprite>().CurrentSpriteName);
		Assert.Equal("settingTip-tc", Find("settingTip").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("textMusicOff-tc", Find("textMusicOff").GetComponent<tk2dSprite>().CurrentSpriteName);
		Assert.True(Find("BgMusicObject").GetComponent<AudioSource>().mute);
		// The second Host.Start keeps the same PlayerPrefs file, so it checks what the settings
		// wrote: Traditional Chinese, speaker off and music muted.
		Host.Start();
		Play("tap SettingClick", "wait 1");
		Assert.Equal(GlobalVariable.OSLanguage.TraditionalChinese, GlobalVariable.osLanguage);
		Assert.Equal(0, GlobalVariable.canSpeaker);
		Assert.True(Find("BgMusicObject").GetComponent<AudioSource>().mute);
		Play("tap MusicOn", "tap LanguageSC");
		Assert.False(Find("BgMusicObject").GetComponent<AudioSource>().mute);
		Assert.Equal("settingTitle-sc", Find("settingTitle").GetComponent<tk2dSprite>().CurrentSpriteName);
		Play("tap OnBackHome", "wait 1");
		Assert.Equal("Home", Application.loadedLevelName);
		// Voice is still off, so the level's first guide sound must not play.
		Play("load GameTransport-A1 101", "wait 2");
		Assert.False(Printed("[sound] Sounds/FireTruck/101-guide1"));
	}

	[Fact]
	public void MapShakesTrucksOpensTheirLinksAndIsRemembered()
	{
		Play("tap GoToMap", "wait 1.5");
		// Truck1 pulses at first, and Truck2 only starts later.
		Assert.NotEqual(1f, Scale("Truck1"));
		Assert.Equal(1f, Scale("Truck2"));
		Play("wait 5");
		Assert.NotEqual(1f, Scale("Truck2"));
		Play("tap Truck1");
		Assert.True(Printed("[url] https://itunes.apple.com/app/apple-store/id100001?pt=451888&ct=TSAppMap&mt=8"));
		// After the resolution change, the same Truck1 tap opens a different app link.
		Screen.SetResolution(1136, 640, true);
		Play("tap Truck1", "tap ShowMoreApps");
		Assert.True(Printed("[url] https://itunes.apple.com/app/apple-store/id200001?pt=451888&ct=TSAppMap&mt=8"));
		Assert.True(Printed("[url] itms-apps://itunes.com/apps/galrolix"));
		Play("tap GoToHome", "wait 5");
		Assert.Equal("Home", Application.loadedLevelName);
		// Once the map has been visited, Home no longer pulses GoToMap.
		Assert.Equal(1f, Scale("GoToMap"));
	}
}
