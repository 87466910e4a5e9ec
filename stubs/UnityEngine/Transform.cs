// A stand-in for the Unity engine, which is not rebuilt: positions and their transforms, with only
// the members that the scripts call.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>The total rotation, in degrees about each axis.</summary>
		public Vector3 eulerAngles;
		public Transform parent;

		/// <summary>Turns the position by angle degrees about the axis through point (Rodrigues' formula).</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			double a = angle * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
			double n = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			double kx = axis.x / n, ky = axis.y / n, kz = axis.z / n;
			double vx = position.x - point.x, vy = position.y - point.y, vz = position.z - point.z;
			double d = (kx * vx + ky * vy + kz * vz) * (1 - c);
			position = new Vector3(
				(float)(point.x + vx * c + (ky * vz - kz * vy) * s + kx * d),
				(float)(point.y + vy * c + (kz * vx - kx * vz) * s + ky * d),
				(float)(point.z + vz * c + (kx * vy - ky * vx) * s + kz * d));
			eulerAngles.x += (float)(kx * angle);
			eulerAngles.y += (float)(ky * angle);
			eulerAngles.z += (float)(kz * angle);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
