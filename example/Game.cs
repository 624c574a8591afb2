// The engine's part: loads the first level, sets the input of each line and runs its frames.
using System.Globalization;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Engine.Reset comes first, since it empties the objects and puts the device type and the
	/// loaded level back as at launch, which would undo any value set before it.
	/// </summary>
	public static void Start (string level, int entrance, string player, bool handheld)
	{
		Engine.Reset ();
		Application.levels = Levels.names;
		Application.makeLevel = Levels.Make;
		Levels.player = player;
		SystemInfo.deviceType = handheld ? DeviceType.Handheld : DeviceType.Desktop;
		GlobalVariables.entranceNumber = entrance;
		// This only queues the level. It is made at the end of the frame below, when Application
		// calls Levels.Make through makeLevel.
		Application.LoadLevel (level);
		// After this frame Time.frameCount is 1 and the level's objects exist, but their Start
		// waits for the first frame that Play runs.
		Engine.RunFrame ();
	}

	/// <summary>
	/// Holds a line's input, `FRAMES [AXIS=value]... [BUTTON]... [touch=dx,dy] [tilt=x,y]`, for its frames.
	/// Gives the reason when it can't read the line, else null.
	/// </summary>
	public static string Play (string line)
	{
		// This splits on any whitespace and drops empty entries, so words[0] exists only for a
		// line with a non-blank word, which Main ensures by skipping blank lines.
		string[] words = line.Split ((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
		int frames;
		if (!int.TryParse (words[0], out frames) || frames < 0) {
			return "can't read '" + line + "': it starts with no frame count";
		}
		// Every value starts at zero and is written to Input below, so an axis, button, touch or
		// tilt that the line leaves out is cleared rather than kept from the line before.
		string[] axes = { "Horizontal", "Vertical", "HorizontalRightStick", "VerticalRightStick" };
		float[] values = new float[axes.Length];
		System.Collections.Generic.List<string> buttons = new System.Collections.Generic.List<string> ();
		Touch[] touches = new Touch[0];
		Vector3 tilt = Vector3.zero;
		for (int i = 1; i < words.Length; i++) {
			string[] pair = words[i].Split ('=');
			// numbers is null unless the word has exactly one '=' and every comma part parses. For
			// example, 'touch=3,-2' gives {3, -2}, while 'Horizontal=1,2' gives two numbers and so
			// fails the axis test.
			float[] numbers = pair.Length == 2 ? Numbers (pair[1]) : null;
			int axis = System.Array.IndexOf (axes, pair[0]);
			if (pair.Length == 1 && (words[i] == "Jump" || words[i] == "Pause")) {
				buttons.Add (words[i]);
			} else if (axis >= 0 && numbers != null && numbers.Length == 1) {
				values[axis] = numbers[0];
			} else if (pair[0] == "touch" && numbers != null && numbers.Length == 2) {
				touches = new Touch[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (numbers[0], numbers[1]) } };
			} else if (pair[0] == "tilt" && numbers != null && numbers.Length == 2) {
				tilt = new Vector3 (numbers[0], numbers[1], 0);
			} else {
				// Nothing is written to Input until the whole line is read, so a rejected line
				// changes no input and runs no frame.
				return "can't read '" + line + "': " + words[i] + " is no input";
			}
		}
		for (int a = 0; a < axes.Length; a++) {
			Input.SetAxis (axes[a], values[a]);
		}
		// Each button is pressed anew. With '3 Jump', GetButtonDown is true on the first frame
		// only, because EndFrame clears the pressed set, while GetButton holds for all three
		// frames.
		Input.SetButtons (buttons.ToArray ());
		Input.touches = touches;
		Input.acceleration = tilt;
		for (int f = 0; f < frames; f++) {
			Engine.RunFrame ();
		}
		return null;
	}

	/// <summary>
	/// Parses with the invariant culture, so '0.5' reads the same in any locale. One bad part, such
	/// as '1,x' or an empty value after '=', makes the whole result null.
	/// </summary>
	static float[] Numbers (string text)
	{
		string[] parts = text.Split (',');
		float[] numbers = new float[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			if (!float.TryParse (parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i])) {
				return null;
			}
		}
		return numbers;
	}

	/// <summary>The level, the frame count, the player's and the camera's positions, the key and the ring.</summary>
	public static string Status ()
	{
		GameObject player = GameObject.Find (Application.loadedLevelName == "Jungle" ? "Lufo" : Levels.player);
		GameObject camera = GameObject.Find ("MyCamera");
		string status = string.Format ("{0} frame {1} player {2} camera {3} key {4} ring {5}", Application.loadedLevelName, Time.frameCount,
			player == null ? "-" : player.transform.position.ToString (), camera == null ? "-" : camera.transform.position.ToString (),
			GlobalVariables.key, GlobalVariables.ring);
		status += Score (" score ", "CornerScore") + Score (" window score ", "WindowScore") + Score (" best ", "BestScore");
		return status;
	}

	static string Score (string label, string name)
	{
		GameObject score = GameObject.Find (name);
		// A name with no object gives an empty string, so that score is left out of the status.
		return score == null ? "" : label + score.GetComponent<HighScore> ().Score;
	}
}
