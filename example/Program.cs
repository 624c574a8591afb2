// The start: plays a level of the game on the stand-in engine, its input read from standard input.
using System;

public static class Program
{
	const string Usage = "usage: Example LEVEL [ENTRANCE] [--player Rolo|Lufo3D|MainCharacter] [--handheld]";

	public static int Main (string[] args)
	{
		string level = null, player = "Rolo";
		int entrance = 0;
		bool handheld = false;
		// Flags may go anywhere. The first listed level name becomes the level and a later number
		// the entrance; any other word, including a number before the level, clears the level so
		// the usage is printed.
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--handheld") {
				handheld = true;
			} else if (args[i] == "--player" && i + 1 < args.Length && Array.IndexOf (Levels.players, args[i + 1]) >= 0) {
				player = args[++i];
			} else if (level == null && Array.IndexOf (Levels.names, args[i]) >= 0) {
				level = args[i];
			} else if (level != null && int.TryParse (args[i], out entrance)) {
			} else {
				level = null;
				break;
			}
		}
		if (level == null) {
			Console.Error.WriteLine (Usage + "\nlevels: " + string.Join (", ", Levels.names));
			return 2;
		}
		Game.Start (level, entrance, player, handheld);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length > 0) {
				// A bad line prints its reason and runs no frame; otherwise this prints the status
				// after the line's frames.
				Console.WriteLine (Game.Play (line) ?? Game.Status ());
			}
		}
		return 0;
	}
}
