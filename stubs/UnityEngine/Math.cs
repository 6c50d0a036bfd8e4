// Part of the plain stand-in for the Unity engine: vectors, colours, rects, bounds and planes.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(MathF.Max(a.x, b.x), MathF.Max(a.y, b.y), MathF.Max(a.z, b.z));
		public float magnitude => MathF.Sqrt(Dot(this, this));
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	/// <summary>Held as Euler angles in degrees: nothing in the game rotates a direction.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random(1);
		public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
	}

	/// <summary>The inside of a plane is where Dot(normal, p) + distance is not negative.</summary>
	public struct Plane
	{
		public Vector3 normal;
		public float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal; distance = -Vector3.Dot(inNormal, inPoint); }
	}

	public static class GeometryUtility
	{
		/// <summary>The six planes of the orthographic camera's box, facing inwards.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 c = camera.transform.position;
			float h = camera.orthographicSize, w = h * camera.aspect;
			return new[] {
				new Plane(new Vector3(1, 0, 0), c - new Vector3(w, 0, 0)), new Plane(new Vector3(-1, 0, 0), c + new Vector3(w, 0, 0)),
				new Plane(new Vector3(0, 1, 0), c - new Vector3(0, h, 0)), new Plane(new Vector3(0, -1, 0), c + new Vector3(0, h, 0)),
				new Plane(new Vector3(0, 0, 1), c + new Vector3(0, 0, camera.nearClipPlane)), new Plane(new Vector3(0, 0, -1), c + new Vector3(0, 0, camera.farClipPlane)),
			};
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane p in planes)
			{
				Vector3 e = bounds.extents, n = p.normal;
				Vector3 far = bounds.center + new Vector3(Math.Sign(n.x) * e.x, Math.Sign(n.y) * e.y, Math.Sign(n.z) * e.z);
				if (Vector3.Dot(n, far) + p.distance < 0) return false;
			}
			return true;
		}
	}
}
