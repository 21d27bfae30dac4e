// A plain stand-in for the Unity engine (values, curves, time, screen): only what the game, the
// example and DrawPlagin call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Keyframe {
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>Straight lines between keys, held past the ends.</summary>
	public class AnimationCurve {
		readonly List<Keyframe> m_keys;
		public AnimationCurve(params Keyframe[] keys) { m_keys = new List<Keyframe>(keys); Sort(); }
		void Sort() => m_keys.Sort((a, b) => a.time.CompareTo(b.time));
		/// <summary>
		/// This stub draws straight lines between keys. Unity instead uses the keys' tangents,
		/// which new Keyframe(time, value) sets to zero, so values between keys differ.
		/// </summary>
		public float Evaluate(float time) {
			if (time <= m_keys[0].time) return m_keys[0].value;
			for (int i = 1; i < m_keys.Count; i++) {
				Keyframe a = m_keys[i - 1], b = m_keys[i];
				if (time <= b.time) return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
			}
			return m_keys[m_keys.Count - 1].value;
		}
		public int MoveKey(int index, Keyframe key) { m_keys[index] = key; Sort(); return m_keys.IndexOf(key); }
	}

	public static class Random {
		static readonly System.Random s_random = new System.Random();
		public static int Range(int min, int max) => s_random.Next(min, max);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// These are settable fields here; in Unity, Screen.width and height are read-only.
		/// </summary>
		public static int width, height;
	}
}
