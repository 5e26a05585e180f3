// The start: does the engine's part for the game's scripts, beginning at Home, and reads the player's commands.
using System;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Host.Execute(line)) break;
	}
}
