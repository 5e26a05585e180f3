/*
 * Plays levels from the theme games: the D page and its buttons, the B4 window game, the B3/B4
 * menu, the C3 race, the D3 dump truck and the E3 weather game. Frame reads a tk2d sprite's
 * current frame name, which these games use to show state, and Chief finds the chief's window from
 * those frames. Random.InitState and PlayerPrefs values set before a load fix what the level
 * builds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ThemeTests : GameTest
{
	static string Frame(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSpriteName; }

	[Theory]
	[InlineData("GoToGame1", 401, "GameTransport-D1")]
	[InlineData("GoToGame2", 601, "GameTransport-D5")]
	[InlineData("GoToGame3", 801, "CT_A1")]
	[InlineData("GoToGame4", 805, "CT_B1")]
	[InlineData("GoToGame5", 808, "CT_C1")]
	[InlineData("GoToHome", 101, "Home")]
	public void DPagePulsesGuidesAndGoesToItsGames(string button, int level, string scene)
	{
		Play("tap PlayGameD", "wait 2.5");
		Assert.Equal("GameTransport-D-Page", Application.loadedLevelName);
		Assert.True(Find("GoToGame1").transform.localScale.x > 1.01f);
		Assert.True(Printed("[sound] Sounds/Construction/D-page"));
		Play("tap " + button, "wait 0.5");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(level, GlobalVariable.level);
	}

	// The window (1..4) that holds the chief, read from the roles while the windows show them.
	static int Chief() { return Enumerable.Range(1, 4).First(i => Frame("Role" + i) == "d03"); }

	[Fact]
	public void B4ChiefWindowWinsThreeStarsThenHome()
	{
		Play("load GameTransport-B4 204", "wait 5.5");
		// First throws inside Chief unless the roles are showing, which they are 5.5 s in.
		int chief = Chief();
		// The right window turns the chief's frame to cheifOver and removes the windows. Three
		// stars follow 2 s later.
		Play("tap Wenhao" + chief, "wait 1");
		Assert.Equal("cheifOver", Frame("Role" + chief));
		Assert.Null(Find("Wenhao1"));
		Play("wait 2");
		Assert.Equal(3, Enumerable.Range(1, 3).Count(i => Find("Star" + i) != null));
		Assert.True(Printed("[sound] Sounds/Common/awardStar"));
		Play("wait 3");
		// The interstitial shows only after the level ends, 3 s after NextLoadScene appears, just
		// as Home loads.
		Assert.True(Printed("[sound] Sounds/PoliceCar/204-end") && Find("NextLoadScene(Clone)") != null);
		Assert.False(Printed("[ad] MiMobBingingAndroid.ShowInterstitialAd"));
		Play("wait 3");
		Assert.True(Printed("[ad] MiMobBingingAndroid.ShowInterstitialAd"));
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void ThemeGameMenuGoesBackAndOpensTheNextOfThePreviousLevel()
	{
		// Loaded directly, B3 has no OnNextScene; reached through B4's menu, it has one.
		Play("load GameTransport-B3 203");
		Assert.Null(Find("OnNextScene"));
		Play("load GameTransport-B4 204", "tap OnMenu", "wait 0.4", "tap OnPrevScene");
		Assert.Equal("GameTransport-B3", Application.loadedLevelName);
		Assert.NotNull(Find("OnNextScene"));
	}

	[Fact]
	public void B4WrongWindowShowsChiefAndCountsAgainstTheAward()
	{
		Play("load GameTransport-B4 204", "wait 5.5");
		int chief = Chief();
		// chief % 4 + 1 is the next window round from 4 back to 1 and never the chief itself: 2
		// gives 3 and 4 gives 1.
		Play("tap Wenhao" + (chief % 4 + 1), "wait 0.5");
		Assert.Equal("d03b", Frame("Role" + chief));
		Assert.True(Printed("[sound] Sounds/Common/clickBad"));
		Play("wait 1");
		Assert.True(Printed("[sound] Sounds/PoliceCar/204-guide2"));
		Assert.Null(Find("Wenhao" + chief));
		// The roles come back 5.5 s later, possibly in other windows, so Chief is read again. One
		// wrong tap leaves two stars instead of three.
		Play("wait 5.5", "tap Wenhao" + Chief(), "wait 3");
		Assert.Equal(2, Enumerable.Range(1, 3).Count(i => Find("Star" + i) != null));
	}

	[Fact]
	public void C3RaceHitsPickupsAndFinish()
	{
		// Seed 4 fixes the race layout. The countdown is still up at 4 s, and the drag at 5.5 s
		// starts the race.
		Random.InitState(4);
		Play("load GameTransport-C3 303", "wait 4");
		Assert.NotNull(Find("CountSecond"));
		Play("wait 1.5", "drag RaceCar 1 -3");
		Assert.True(Printed("Race Begin") && Find("CountSecond") == null);
		Assert.Equal(1, Find("RaceCar").transform.position.x);
		Play("drag RaceCar 0 -3", "wait 9.1");
		GameObject car = Find("RaceCar");
		// After 9.1 s the car has hit an obstacle: a block sound plays, its green channel is below
		// 0.5 and its x is 3.5.
		Assert.True(Printed("[sound] Sounds/Common/carBlock") && car.GetComponent<tk2dSprite>().color.g < 0.5f);
		Assert.Equal(3.5f, car.transform.position.x, 3);
		Assert.Null(Find("Oil3"));
		Play("wait 3");
		Assert.True(Find("Road1").GetComponent<tk2dSpriteAnimator>().ClipFps < 7.5f);
		Play("wait 1");
		Assert.True(Printed("[sound] Sounds/Common/heart") && Find("Oil3") != null && Find("HeartEffect(Clone)") != null);
		Assert.True(Find("RaceCarIcon").transform.position.x > -4);
		Play("wait 88");
		Assert.True(Printed("[sound] Sounds/RaceCar/303-end"));
		Assert.Equal("GameTransport-C4", Application.loadedLevelName);
		Assert.Equal(304, GlobalVariable.level);
	}

	[Fact]
	public void TestColliderLogsWhatEntersItsTrigger()
	{
		Play("load GameTransport-C3 303", "wait 5.5");
		Assert.False(Printed("碰撞到的物体的名字是：RightBorder"));
		// Moving the car to x 3 reaches the RightBorder trigger, which writes that name to the
		// log.
		Play("drag RaceCar 3 -3");
		Assert.True(Printed("碰撞到的物体的名字是：RightBorder"));
	}

	[Fact]
	public void D3TruckDoesEachJobThenD4()
	{
		Play("load GameTransport-D3 403", "wait 3", "tap DumpTruck");
		Transform wheel = Find("Wheel1").transform;
		// The wheel turns for about three seconds after the tap and then stops, all before any
		// truckStart sound.
		float turning = wheel.eulerAngles.z;
		Play("wait 3");
		Assert.NotEqual(turning, wheel.eulerAngles.z);
		Assert.False(Printed("[sound] Sounds/Construction/truckStart"));
		float stopped = wheel.eulerAngles.z;
		Play("wait 1");
		Assert.Equal(stopped, wheel.eulerAngles.z);
		// There are three or four jobs, depending on whether HoldIcon4 exists, and the guide
		// sound's number matches that count.
		int jobs = Find("HoldIcon4") != null ? 4 : 3;
		Assert.True(Printed("[sound] Sounds/Construction/403-guide" + jobs) && Frame("HoldIcon1") == "D-c02");
		for (int i = 1; i <= jobs; i++)
		{
			// In each job, a tap and 13 s bring the stones, then a tap and 14 s mark its hold icon
			// D-c01.
			Play("tap DumpTruck", "wait 13");
			Assert.NotNull(Find("Stones"));
			Play("tap DumpTruck", "wait 14");
			Assert.Equal("D-c01", Frame("HoldIcon" + i));
			Play("wait 5");
		}
		Play("wait 3");
		Assert.True(Printed("[sound] Sounds/Construction/403-end"));
		Assert.Equal("GameTransport-D4", Application.loadedLevelName);
		Assert.Equal(404, GlobalVariable.level);
	}

	[Theory]
	[InlineData(0, "blueBtn-guider")]
	[InlineData(1, "greenBtn-guider")]
	[InlineData(2, "redBtn-guider")]
	public void E3OnlyTheMatchingButtonClearsTheWeather(int weather, string guide)
	{
		PlayerPrefs.SetInt("WeatherId", weather);
		Play("load GameTransport-E3 503", "wait 17");
		Assert.True(Printed("[sound] Sounds/AirPlane/" + guide) && Find("Alert") != null);
		// Loading E3 stores the next weather id, (weather + 1) % 3, so 2 becomes 0.
		Assert.Equal((weather + 1) % 3, GameManager.Instance().GetWeatherId());
		// Button i clears weather i - 1, so the two other buttons must leave the alert up.
		for (int i = 1; i <= 3; i++) if (i != weather + 1) Play("tap WeatherControl" + i);
		Assert.NotNull(Find("Alert"));
		Play("tap WeatherControl" + (weather + 1), "wait 3");
		Assert.Null(Find("Alert"));
		int drops = Engine.Output.Count(l => l == "CreateParticle");
		// Only weather 1 makes particles, and none are added in the 14 s after the alert clears.
		Assert.Equal(weather == 1, drops > 0);
		Play("wait 14");
		Assert.Equal(drops, Engine.Output.Count(l => l == "CreateParticle"));
		Assert.True(Printed("[sound] Sounds/AirPlane/503-end") && Printed("[sound] Sounds/AirPlane/planeTakeOff"));
		Assert.Equal("GameTransport-E4", Application.loadedLevelName);
		Assert.Equal(504, GlobalVariable.level);
	}
}
