// Stand-in for the Unity engine: objects, components and the transform hierarchy of the open level.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>A GameObject goes with its children at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			// Passing a Component does nothing in this stub, unlike Unity, which removes that
			// component from its GameObject.
			GameObject go = obj as GameObject;
			if (go != null) {
				Engine.destroyed.Add (go);
			}
		}

		public static void DontDestroyOnLoad (Object target)
		{
			Component c = target as Component;
			GameObject go = c != null ? c.gameObject : target as GameObject;
			go.keptOnLoad = true;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag (string tag)
		{
			return gameObject.tag == tag;
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool keptOnLoad;

		public string tag = "Untagged";

		public bool activeSelf { get; private set; }

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform> ();
			all.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				T t = c as T;
				if (t != null) {
					return t;
				}
			}
			return null;
		}

		public Animation animation { get { return GetComponent<Animation> (); } }

		/// <summary>An active object of the open level by name, or null.</summary>
		public static GameObject Find (string name)
		{
			// A name containing a slash is matched as a whole here, unlike Unity, which reads it
			// as a path down the hierarchy.
			return all.Find (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set {
				// Only world position and rotation are kept here; localScale is left as it was,
				// unlike Unity, which also adjusts it to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 s = parent.lossyScale;
					localPosition = Vector3.Scale (new Vector3 (1 / s.x, 1 / s.y, 1 / s.z), Quaternion.Inverse (parent.rotation) * (value - parent.position));
				}
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Turns in the object's own space.</summary>
		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		/// <summary>Turns about an axis of the object's own space.</summary>
		public void Rotate (Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis (angle, axis);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		/// <summary>Faces the point with up kept upwards; no turn when the point is here.</summary>
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f) {
				rotation = Quaternion.LookRotation (direction, Vector3.up, right);
			}
		}

		/// <summary>The direct child of that name, or null.</summary>
		public Transform FindChild (string name)
		{
			// Only a direct child's whole name matches here; Unity also accepts a slash-separated
			// path to a deeper child.
			return children.Find (t => t.name == name);
		}
	}
}
