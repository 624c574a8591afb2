// Stand-in for the Unity engine: the frame loop that a host runs, and the engine's static state
// (time, input, device, screen, physics, levels, saved values).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's hooks: run a frame, or start afresh.</summary>
	public static class Engine
	{
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)> ();

		/// <summary>Start, FixedUpdate, physics and triggers, Update, animation, then destroys and a waiting level load.</summary>
		public static void RunFrame ()
		{
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			}
			if (Time.timeScale > 0) {
				// FixedUpdate runs once per frame here, at the same 1/60 s as Update, whereas
				// Unity runs it on its own fixed step, so zero or several times in one frame.
				foreach (MonoBehaviour b in Behaviours ()) {
					if (b.started) {
						Call (b, "FixedUpdate", null);
					}
				}
			}
			foreach (Component c in Active<Component> ()) {
				Rigidbody body = c as Rigidbody;
				Rigidbody2D body2D = c as Rigidbody2D;
				if (body != null) {
					body.Step (Time.deltaTime);
				} else if (body2D != null) {
					body2D.Step (Time.deltaTime);
				}
			}
			// Any two active colliders that start to overlap get the enter message, with no
			// Rigidbody or trigger flag needed, and no stay or exit message is sent. Unity needs a
			// trigger collider and a Rigidbody in the pair, and it also sends OnTriggerStay and
			// OnTriggerExit.
			Triggers (Active<Collider> (), "OnTriggerEnter", false);
			Triggers (Active<Collider2D> (), "OnTriggerEnter2D", true);
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started) {
					Call (b, "Update", null);
				}
			}
			foreach (Animator a in Active<Animator> ()) {
				a.Step (Time.deltaTime);
			}
			foreach (Animation a in Active<Animation> ()) {
				a.Step (Time.deltaTime);
			}
			foreach (GameObject g in new List<GameObject> (destroyed)) {
				Remove (g);
			}
			destroyed.Clear ();
			Input.EndFrame ();
			Application.LoadWaitingLevel ();
		}

		/// <summary>An empty level, time, input and device as at launch; saved values read afresh.</summary>
		public static void Reset ()
		{
			GameObject.all.Clear ();
			destroyed.Clear ();
			touching.Clear ();
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.Reset ();
			SystemInfo.deviceType = DeviceType.Desktop;
			Screen.showCursor = true;
			Physics.gravity = new Vector3 (0, -9.81f, 0);
			Application.Reset ();
			PlayerPrefs.values = null;
		}

		static List<T> Active<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject g in GameObject.all.ToArray ()) {
				if (g.activeInHierarchy) {
					foreach (Component c in g.components) {
						if (c is T) {
							found.Add ((T)c);
						}
					}
				}
			}
			return found;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Active<MonoBehaviour> ();
		}

		static void Triggers<T> (List<T> colliders, string message, bool flat) where T : Component
		{
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					T a = colliders[i], b = colliders[j];
					Vector3 gap = a.transform.position - b.transform.position;
					if (flat) {
						gap.z = 0;
					}
					bool overlap = gap.magnitude < Radius (a) + Radius (b);
					if (!overlap) {
						touching.Remove ((a, b));
					} else if (touching.Add ((a, b))) {
						Send (a.gameObject, message, b);
						Send (b.gameObject, message, a);
					}
				}
			}
		}

		static float Radius (Component c)
		{
			Collider c3 = c as Collider;
			return c3 != null ? c3.radius : ((Collider2D)c).radius;
		}

		/// <summary>Calls the method of that name on each behaviour of the object, as the engine's messages do.</summary>
		internal static void Send (GameObject target, string method, object argument)
		{
			foreach (Component c in target.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) {
					Call (b, method, argument);
				}
			}
		}

		static void Call (MonoBehaviour b, string method, object argument)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new object[] { argument });
			} catch (TargetInvocationException e) {
				// as in the engine, a script's exception is logged and the frame goes on
				System.Console.Error.WriteLine ("{0} in {1}.{2}: {3}", e.InnerException.GetType ().Name, b.GetType ().Name, method, e.InnerException.Message);
			}
		}

		internal static void Remove (GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray ()) {
				Remove (child.gameObject);
			}
			if (g.transform.parent != null) {
				g.transform.parent.children.Remove (g.transform);
			}
			GameObject.all.Remove (g);
			touching.RemoveWhere (pair => pair.Item1.gameObject == g || pair.Item2.gameObject == g);
		}
	}

	public static class Time
	{
		/// <summary>A fixed 1/60 s, times timeScale.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }

		public static float timeScale = 1;

		public static int frameCount { get; internal set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>State that the host sets and the scripts read.</summary>
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static HashSet<string> held = new HashSet<string> ();
		static HashSet<string> pressed = new HashSet<string> ();

		/// <summary>
		/// Writable here so the host can set tilt and touches; in Unity, Input.acceleration and
		/// Input.touches are read-only.
		/// </summary>
		public static Vector3 acceleration;

		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static void SetAxis (string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static bool GetButton (string buttonName)
		{
			return held.Contains (buttonName);
		}

		/// <summary>Only on the frame that the press starts.</summary>
		public static bool GetButtonDown (string buttonName)
		{
			return pressed.Contains (buttonName);
		}

		/// <summary>Holds these buttons, and no others, each pressed anew on the next frame.</summary>
		public static void SetButtons (params string[] buttonNames)
		{
			held = new HashSet<string> (buttonNames);
			pressed = new HashSet<string> (buttonNames);
		}

		internal static void EndFrame ()
		{
			pressed.Clear ();
		}

		internal static void Reset ()
		{
			axes.Clear ();
			SetButtons ();
			acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	public static class Physics
	{
		/// <summary>
		/// Only a value here: the stub's bodies never fall by it, unlike Unity rigidbodies that use
		/// gravity.
		/// </summary>
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public static class Application
	{
		static string waitingLevel;

		/// <summary>The host's level names; a level's index is its place here.</summary>
		public static string[] levels = new string[0];

		/// <summary>The host's code that makes the objects of the named level.</summary>
		public static System.Action<string> makeLevel;

		public static int loadedLevel { get; private set; }

		public static string loadedLevelName { get; private set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name)
		{
			if (System.Array.IndexOf (levels, name) < 0) {
				System.Console.Error.WriteLine ("Level '{0}' couldn't be loaded: it is not in the list of levels", name);
				return;
			}
			waitingLevel = name;
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (levels[index]);
		}

		public static void OpenURL (string url)
		{
			System.Console.WriteLine ("open URL: " + url);
		}

		internal static void LoadWaitingLevel ()
		{
			if (waitingLevel == null) {
				return;
			}
			foreach (GameObject g in GameObject.all.ToArray ()) {
				if (g.transform.parent == null && !g.keptOnLoad) {
					Engine.Remove (g);
				}
			}
			loadedLevelName = waitingLevel;
			loadedLevel = System.Array.IndexOf (levels, waitingLevel);
			waitingLevel = null;
			System.Console.WriteLine ("level loaded: " + loadedLevelName);
			makeLevel (loadedLevelName);
		}

		internal static void Reset ()
		{
			waitingLevel = null;
			loadedLevel = -1;
			loadedLevelName = null;
		}
	}

	/// <summary>Whole numbers kept in a file whose path is PLAYERPREFS_FILE (PlayerPrefs.txt in the working folder when unset).</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;

		/// <summary>
		/// Kept in a text file of key=value lines, whereas Unity stores PlayerPrefs in a
		/// per-platform store such as the Windows registry.
		/// </summary>
		static string path { get { return System.Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, int> Values ()
		{
			if (values == null) {
				values = new Dictionary<string, int> ();
				if (System.IO.File.Exists (path)) {
					foreach (string line in System.IO.File.ReadAllLines (path)) {
						int split = line.LastIndexOf ('=');
						values[line.Substring (0, split)] = int.Parse (line.Substring (split + 1));
					}
				}
			}
			return values;
		}

		public static bool HasKey (string key)
		{
			return Values ().ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			int value;
			return Values ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Values ()[key] = value;
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in Values ()) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			System.IO.File.WriteAllLines (path, lines);
		}
	}
}
