// Stand-in for the Unity engine: bodies, colliders, renderers, sound, animation and their placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Force changes the velocity, drag slows it; no gravity.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public Vector3 velocity;

		public void AddForce (Vector3 force)
		{
			velocity += force * (Time.deltaTime / mass);
		}

		internal void Step (float deltaTime)
		{
			velocity -= velocity * (drag * deltaTime);
			transform.position += velocity * deltaTime;
		}
	}

	/// <summary>Force changes the velocity, drag slows it; no gravity.</summary>
	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public float drag;
		public Vector2 velocity;

		public void AddForce (Vector2 force)
		{
			velocity += force * (Time.deltaTime / mass);
		}

		internal void Step (float deltaTime)
		{
			velocity += velocity * (-drag * deltaTime);
			transform.position += new Vector3 (velocity.x, velocity.y, 0) * deltaTime;
		}
	}

	/// <summary>Moves as told, stopped at the ground plane y = 0.</summary>
	public class CharacterController : Component
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) {
				p.y = 0;
			}
			transform.position = p;
		}
	}

	/// <summary>A sphere about the object's position; overlaps send OnTriggerEnter.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	/// <summary>A circle about the object's position; overlaps send OnTriggerEnter2D.</summary>
	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class Material
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Color color = Color.white;
		public Texture mainTexture;

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset (string propertyName)
		{
			Vector2 offset;
			return offsets.TryGetValue (propertyName, out offset) ? offset : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material () };

		public Material material
		{
			get { return materials[0]; }
			set { materials[0] = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object
	{
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture : Object
	{
	}

	/// <summary>Plays nothing: each sound is a line on standard output.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public AudioClip clip;

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			System.Console.WriteLine ("sound: {0} plays {1} at pitch {2}", name, clip, pitch.ToString ("0.00", System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public class AnimationState
	{
		internal bool playing;

		public float time;
		public float length;
		public WrapMode wrapMode;
	}

	/// <summary>Clips by name, each a time that runs to its length.</summary>
	public class Animation : Behaviour
	{
		List<string> names = new List<string> ();
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState> ();

		public AnimationState this[string name] { get { return clips[name]; } }

		public void AddClip (string name, float length)
		{
			names.Add (name);
			clips[name] = new AnimationState { length = length };
		}

		/// <summary>The first clip, from its start.</summary>
		public void Play ()
		{
			AnimationState state = clips[names[0]];
			state.time = 0;
			state.playing = true;
		}

		internal void Step (float deltaTime)
		{
			foreach (AnimationState state in clips.Values) {
				if (state.playing) {
					state.time += deltaTime;
					if (state.time >= state.length) {
						if (state.wrapMode == WrapMode.Loop) {
							state.time %= state.length;
						} else {
							state.time = state.length;
							state.playing = false;
						}
					}
				}
			}
		}
	}

	public struct AnimatorStateInfo
	{
		string name;

		internal AnimatorStateInfo (string name)
		{
			this.name = name;
		}

		public bool IsName (string name)
		{
			return this.name != null && (name == this.name || name == "Base Layer." + this.name);
		}
	}

	/// <summary>
	/// States and transitions that the host sets as the controller's data. Once a frame the first transition
	/// whose condition holds is taken, or else a state with a next one moves on after its length. Entering a
	/// state sends its message to the object.
	/// </summary>
	public class Animator : Behaviour
	{
		class State
		{
			public string name, next, message;
			public float length;
		}

		class Transition
		{
			public string from, to, trigger;
			public (string, bool)[] bools;
		}

		List<State> states = new List<State> ();
		List<Transition> transitions = new List<Transition> ();
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		Dictionary<int, float> weights = new Dictionary<int, float> ();
		HashSet<string> triggers = new HashSet<string> ();
		State current;
		float time;

		/// <summary>The first state added is the one it starts in.</summary>
		public void AddState (string name, float length = 0, string next = null, string message = null)
		{
			states.Add (new State { name = name, length = length, next = next, message = message });
			if (current == null) {
				current = states[0];
			}
		}

		/// <summary>From a state (null: from any other) on a trigger (or none) with bools of the given values.</summary>
		public void AddTransition (string from, string to, string trigger, params (string, bool)[] bools)
		{
			transitions.Add (new Transition { from = from, to = to, trigger = trigger, bools = bools });
		}

		public void SetBool (string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		public void SetFloat (string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat (string name)
		{
			float value;
			return floats.TryGetValue (name, out value) ? value : 0;
		}

		public void SetTrigger (string name)
		{
			triggers.Add (name);
		}

		public void SetLayerWeight (int layerIndex, float weight)
		{
			weights[layerIndex] = weight;
		}

		public float GetLayerWeight (int layerIndex)
		{
			float weight;
			return weights.TryGetValue (layerIndex, out weight) ? weight : 0;
		}

		public void Play (string stateName, int layer, float normalizedTime)
		{
			current = states.Find (s => s.name == stateName);
			time = normalizedTime * current.length;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo (current == null ? null : current.name);
		}

		/// <summary>Transitions are instant, so no state is next.</summary>
		public AnimatorStateInfo GetNextAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo (null);
		}

		internal void Step (float deltaTime)
		{
			if (current == null) {
				return;
			}
			time += deltaTime;
			foreach (Transition t in transitions) {
				if ((t.from == null ? t.to != current.name : t.from == current.name) && (t.trigger == null || triggers.Contains (t.trigger)) && Hold (t.bools)) {
					triggers.Remove (t.trigger ?? "");
					Enter (t.to);
					return;
				}
			}
			if (current.next != null && time >= current.length) {
				Enter (current.next);
			}
		}

		bool Hold ((string, bool)[] conditions)
		{
			foreach ((string name, bool value) in conditions) {
				if (GetBool (name) != value) {
					return false;
				}
			}
			return true;
		}

		void Enter (string name)
		{
			current = states.Find (s => s.name == name);
			time = 0;
			if (current.message != null) {
				Engine.Send (gameObject, current.message, null);
			}
		}
	}
}
