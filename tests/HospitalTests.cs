/*
 * Plays the hospital levels 705 to 709 one scene at a time, with taps and waits, and checks
 * sprites, sounds and positions. GlobalVariable.hillType and FH_Boy_Id, when set before a load,
 * pick the variant the scene builds. Each test ends in Ends, so together the tests cover every
 * hand-off from 705 up to 710.
 */
using UnityEngine;
using Xunit;

public class HospitalTests : GameTest
{
	/// <summary>
	/// Counts exact matches, for checks where the number of sounds matters and not just whether one
	/// played.
	/// </summary>
	static int Count(string line) { return Engine.Output.FindAll(l => l == line).Count; }

	static string SpriteOf(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	/// <summary>
	/// Throws a NullReferenceException once the arrow clone is gone, so after the last step the
	/// test checks the clone with Find instead.
	/// </summary>
	static Vector3 Arrow() { return Find("arrowHelpTip(Clone)").transform.position; }

	static void Ends(string scene, int level)
	{
		Play("wait 4");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(level, GlobalVariable.level);
	}

	[Fact]
	public void WoundCareGoesThroughEightStepsThenToTheStretcher()
	{
		// This first tap comes at 1.5 s, before the start prompt, and must make no click; the
		// prompt sound is in by 2.5 s.
		Play("load FH_B3 705", "wait 1.5", "tap ShowScreenAnimation");
		Assert.False(Printed("[sound] Sounds/FH/click"));
		Play("wait 1");
		Assert.True(Printed("[sound] Sounds/FH/FH_B3_start2"));
		Assert.Equal(new Vector3(0, 1, 0), Arrow());
		// Two taps with no wait between give one click, and the arrow reaches arrowPoint1 only
		// half a second later.
		Play("tap ShowScreenAnimation", "tap ShowScreenAnimation");
		Assert.Equal(1, Count("[sound] Sounds/FH/click"));
		Play("wait 0.5");
		Assert.Equal(Find("arrowPoint1").transform.position, Arrow());
		Assert.Equal(new Vector3(0, 1, 0), Find("step0").transform.position);
		for (int step = 2; step <= 7; step++)
		{
			Play("tap ShowScreenAnimation");
			Assert.Equal(Find("arrowPoint" + step).transform.position, Arrow());
		}
		Assert.Null(Find("step11"));
		Assert.NotNull(Find("step12"));
		Play("tap ShowScreenAnimation", "tap ShowScreenAnimation", "wait 1");
		// Ten taps were sent after the prompt (2 + 6 + 2), yet only eight clicks are expected.
		Assert.Equal(8, Count("[sound] Sounds/FH/click"));
		Assert.Null(Find("arrowHelpTip(Clone)"));
		Assert.NotNull(Find("step14"));
		Assert.Equal("snowHurt2", SpriteOf("face_snow"));
		Assert.Null(Find("han"));
		Ends("FH_B4", 706);
	}

	[Fact]
	public void StretcherFollowsTheLookAndTheBoyAndRollsUp()
	{
		// hillType 1 and FH_Boy_Id 1 select the green look and boy1, and the other variants must
		// be absent.
		GlobalVariable.hillType = 1;
		GlobalVariable.FH_Boy_Id = 1;
		Play("load FH_B4 706", "wait 0.5");
		Assert.Equal("GreenBg", SpriteOf("bg"));
		Assert.Equal("greenStretcher", SpriteOf("stretcher"));
		Assert.NotNull(Find("hurter_green"));
		Assert.Null(Find("hurter_snow"));
		Assert.NotNull(Find("boy1"));
		Assert.Null(Find("boy2"));
		Assert.Equal(-3f, Find("roll1").transform.position.y);
		Assert.Equal(9.75f, Find("roll2").transform.localScale.y);
		// Over 9.6 s roll1 rises from y -3 to 2 while roll2 shrinks in y from 9.75 to 1.
		Play("wait 9.6");
		Assert.Equal(2f, Find("roll1").transform.position.y);
		Assert.Equal(1f, Find("roll2").transform.localScale.y, 3);
		Ends("FH_C1", 707);
	}

	[Fact]
	public void ArrivalTakesOneTapAfterThePrompt()
	{
		GlobalVariable.hillType = 1;
		Play("load FH_C1 707", "wait 0.5");
		Assert.Equal("greenRole", SpriteOf("role"));
		Assert.True(Printed("[sound] Sounds/FH/greenBoy"));
		Assert.Null(Find("arrowHelp"));
		// A tap at 0.5 s, before the help arrow appears, must not count: three seconds after the
		// arrow shows, the scene is still FH_C1.
		Play("tap GoToNextScene", "wait 2.5");
		Assert.NotNull(Find("arrowHelp"));
		Play("wait 3");
		Assert.Equal("FH_C1", Application.loadedLevelName);
		Play("tap GoToNextScene");
		Assert.Null(Find("arrowHelp"));
		Ends("FH_C2", 708);
	}

	[Theory]
	[InlineData(1, "hand1", "hand2")]
	[InlineData(2, "foot")]
	public void EachBrokenPartIsSetThenTheResult(int seed, params string[] parts)
	{
		// The seed fixes which parts break: seed 1 gives hand1 and hand2, and seed 2 gives foot.
		Random.InitState(seed);
		Play("load FH_C2 708", "wait 0.5");
		foreach (string part in parts)
		{
			Play("wait 3.5");
			Assert.Equal("FH_C2", Application.loadedLevelName);
			// Each part takes two taps. Then its wound is gone, its set object shows and its bone
			// is back at 0°.
			Play("tap " + part, "tap " + part, "wait 0.5");
			Assert.Null(Find(part + "_wound"));
			Assert.NotNull(Find(part + "_set"));
			Assert.Equal(0f, Find(part + "_bone").transform.localEulerAngles.z, 3);
		}
		Assert.Equal(parts.Length, Count("[sound] Sounds/FH/bone"));
		Ends("FH_C3", 709);
	}

	[Theory]
	[InlineData(0, "snowPerson", 1)]
	[InlineData(2, "greenPerson", 0)]
	public void ResultShowsThePersonAndMovesTheLookOn(int hill, string person, int next)
	{
		// Both rows expect hillType to move to (hill + 1) % 3: 0 becomes 1 and 2 becomes 0.
		GlobalVariable.hillType = hill;
		Play("load FH_C3 709", "wait 1");
		Assert.Equal(Vector3.one, Find(person).transform.localScale);
		Assert.Null(Find(person == "snowPerson" ? "greenPerson" : "snowPerson"));
		Assert.True(Printed("[sound] Sounds/FH/star"));
		Assert.NotNull(Find("starEffect(Clone)"));
		Assert.Equal(next, GlobalVariable.hillType);
		Ends("GameTransport-A-Page", 710);
	}
}
