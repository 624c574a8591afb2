using System;
using System.IO;
using UnityEngine;
using Xunit;

// the engine's state is static, so the tests run one at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the example as a new launch of the game would, and plays its input lines.</summary>
static class Play
{
	public static void Start (string level, int entrance = 1, string player = "Rolo", bool handheld = false)
	{
		GlobalVariables.key = false;
		GlobalVariables.ring = false;
		GlobalVariables.titleHasBeenShown = false;
		GlobalVariables.woodsMusicPlaying = false;
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt"));
		Game.Start (level, entrance, player, handheld);
	}

	/// <summary>Plays a line of input and gives what it printed.</summary>
	public static string Line (string line)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			Assert.Null (Game.Play (line));
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	public static Transform Find (string name)
	{
		GameObject found = GameObject.Find (name);
		Assert.True (found != null, name + " is not in the level");
		return found.transform;
	}

	public static int Count (string text, string part)
	{
		return text.Split (part).Length - 1;
	}
}
