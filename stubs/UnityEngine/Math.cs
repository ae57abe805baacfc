// A stand-in for the Unity engine, not the engine: its vector, rotation and random number types,
// with the members the game's scripts call.
using Numerics = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward => new (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		internal Numerics.Vector3 N => new (x, y, z);
	}

	/// <summary>A rotation; the y axis is up and a positive angle about it turns +z toward +x.</summary>
	public struct Quaternion {
		public float x, y, z, w;

		Quaternion (Numerics.Quaternion q) {
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}
		Numerics.Quaternion N => new (x, y, z, w);
		public static Quaternion identity => new (Numerics.Quaternion.Identity);

		/// <summary>Degrees about z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			const float radians = System.MathF.PI / 180;
			return new (Numerics.Quaternion.CreateFromYawPitchRoll (y * radians, x * radians, z * radians));
		}
		/// <summary>Faces along forward with y up; a zero vector gives no rotation.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.N == Numerics.Vector3.Zero) {
				return identity;
			}
			var f = Numerics.Vector3.Normalize (forward.N);
			var r = Numerics.Vector3.Normalize (Numerics.Vector3.Cross (Numerics.Vector3.UnitY, f));
			var u = Numerics.Vector3.Cross (f, r);
			return new (Numerics.Quaternion.CreateFromRotationMatrix (new (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new (Numerics.Quaternion.Slerp (a.N, b.N, t));
		/// <summary>Turns by b, then by a.</summary>
		public static Quaternion operator * (Quaternion a, Quaternion b) => new (a.N * b.N);
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var turned = Numerics.Vector3.Transform (v.N, q.N);
			return new (turned.X, turned.Y, turned.Z);
		}
	}

	public static class Random {
		static System.Random random = new ();

		/// <summary>From min up to but not including max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}
}
