using UnityEngine;
using Xunit;

public class ShellTests : GameTest
{
	[Fact]
	public void StartLoadsHomeOnceWithDefaults()
	{
		Play("wait 1");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Single(Engine.Output.FindAll(l => l == "[scene] Home"));
		Assert.Equal(GlobalVariable.OSLanguage.SimplifiedChinese, GlobalVariable.osLanguage);
		Assert.Equal(1, GlobalVariable.canSound);
		Assert.Equal(1, GlobalVariable.canSpeaker);
		Assert.False(Find("lockIcon") != null);
	}
}
