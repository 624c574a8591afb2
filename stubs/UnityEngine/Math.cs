// Stand-in for the Unity engine: vectors, rotations, colours and the math helpers that the scripts call.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y + z * z); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		N.Quaternion n { get { return new N.Quaternion (x, y, z, w); } }

		static Quaternion From (N.Quaternion q)
		{
			return new Quaternion (q.X, q.Y, q.Z, q.W);
		}

		const float Rad = (float)(System.Math.PI / 180);

		/// <summary>Turns about z, then x, then y, in degrees.</summary>
		public static Quaternion Euler (Vector3 e)
		{
			return From (N.Quaternion.CreateFromYawPitchRoll (e.y * Rad, e.x * Rad, e.z * Rad));
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized;
			return From (N.Quaternion.CreateFromAxisAngle (new N.Vector3 (a.x, a.y, a.z), angle * Rad));
		}

		/// <summary>Faces forward, with up kept as near as it goes to upwards.</summary>
		internal static Quaternion LookRotation (Vector3 forward, Vector3 upwards, Vector3 fallbackRight)
		{
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross (upwards, f).normalized;
			if (r.magnitude == 0) {
				r = fallbackRight;
			}
			Vector3 u = Vector3.Cross (f, r);
			N.Matrix4x4 m = new N.Matrix4x4 (r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
			return From (N.Quaternion.Normalize (N.Quaternion.CreateFromRotationMatrix (m)));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return From (N.Quaternion.Inverse (q.n));
		}

		/// <summary>The normalised lerp, t held to 0..1.</summary>
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			return From (N.Quaternion.Lerp (a.n, b.n, Mathf.Clamp01 (t)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return From (a.n * b.n);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), q.n);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		/// <summary>Each angle in [0, 360).</summary>
		public Vector3 eulerAngles
		{
			get {
				Vector3 c0 = this * Vector3.right, c1 = this * Vector3.up, c2 = this * Vector3.forward;
				float sx = Mathf.Clamp (-c2.y, -1, 1);
				float ex = (float)System.Math.Asin (sx), ey, ez;
				if (System.Math.Abs (sx) > 0.99999f) {
					ey = (float)System.Math.Atan2 (-c0.z, c0.x);
					ez = 0;
				} else {
					ey = (float)System.Math.Atan2 (c2.x, c2.z);
					ez = (float)System.Math.Atan2 (c0.y, c1.y);
				}
				return new Vector3 (Wrap (ex / Rad), Wrap (ey / Rad), Wrap (ez / Rad));
			}
		}

		static float Wrap (float a)
		{
			a %= 360;
			if (a < 0) {
				a += 360;
			}
			// float noise just under a whole turn reads as no turn
			return a > 359.9999f ? 0 : a;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Pow (float f, float p)
		{
			return (float)System.Math.Pow (f, p);
		}

		/// <summary>Halves go to the even number.</summary>
		public static float Round (float f)
		{
			return (float)System.Math.Round (f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01 (float value)
		{
			return Clamp (value, 0, 1);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>Both ends included.</summary>
		public static float Range (float min, float max)
		{
			return min + random.Next (0, 1 << 24) / (float)((1 << 24) - 1) * (max - min);
		}

		/// <summary>The max excluded.</summary>
		public static int Range (int min, int max)
		{
			return min < max ? random.Next (min, max) : min;
		}
	}
}
