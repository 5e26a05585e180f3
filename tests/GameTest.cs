// The base of every test: a fresh run of the program (engine, the game's statics, a temporary PlayerPrefs file),
// driven with the host's commands; a script's exception fails the test.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Echo = false;
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Host.Start();
	}

	public virtual void Dispose()
	{
		File.Delete(PlayerPrefs.FilePath);
		Assert.Empty(Engine.Errors);
	}

	// The player's commands, one a line, as typed into the start program.
	protected static void Play(params string[] commands)
	{
		foreach (string c in commands) Host.Execute(c);
	}

	protected static bool Printed(string line) { return Engine.Output.Contains(line); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }
}
