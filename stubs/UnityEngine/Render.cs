// A plain stand-in for the Unity engine (camera, input, sprites, textures, colliders, GUI): only
// what the game, the example and DrawPlagin call. Textures hold real pixels on SkiaSharp.
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;

namespace UnityEngine {

	/// <summary>An orthographic camera: z is the camera's z plus the distance.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main => Object.FindObjectOfType<Camera>();
		float unit => orthographicSize * 2 / Screen.height;
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public static class Input {
		internal static bool s_held, s_down, s_up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => s_down;
		public static bool GetMouseButton(int button) => s_held;
		public static bool GetMouseButtonUp(int button) => s_up;
	}

	public static class GUI {
		/// <summary>True in the frame in which a press lands inside the rect (y from the top).</summary>
		public static bool Button(Rect position, string text) =>
			Input.s_down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public class Sprite : Object {
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect };
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Texture2D : Object {
		static int s_lastPtr;
		internal static readonly Dictionary<int, Texture2D> s_byPtr = new Dictionary<int, Texture2D>();
		internal SKBitmap m_bitmap;
		int m_ptr;

		/// <summary>A blank opaque white placeholder.</summary>
		public Texture2D(int width, int height) {
			m_bitmap = new SKBitmap(width, height);
			m_bitmap.Erase(SKColors.White);
		}

		internal static SKBitmap Decode(byte[] png) {
			using SKBitmap decoded = SKBitmap.Decode(png);
			var bitmap = new SKBitmap(decoded.Width, decoded.Height);
			bitmap.Erase(SKColors.Transparent);
			using (var canvas = new SKCanvas(bitmap)) canvas.DrawBitmap(decoded, 0, 0);
			return bitmap;
		}

		public byte[] EncodeToPNG() => m_bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
		public bool LoadImage(byte[] data) { m_bitmap = Decode(data); return true; }

		/// <summary>An id by which DrawPlagin finds the texture to write into.</summary>
		public IntPtr GetNativeTexturePtr() {
			if (m_ptr == 0) s_byPtr[m_ptr = ++s_lastPtr] = this;
			return new IntPtr(m_ptr);
		}
	}

	/// <summary>Bounds: the sprite of the SpriteRenderer on the same object (100 pixels a unit,
	/// times the local scale) around the object's position.</summary>
	public class Collider : Behaviour {
		internal bool Holds(Vector2 p) {
			Sprite s = GetComponent<SpriteRenderer>()?.sprite;
			if (s == null) return false;
			Vector3 c = transform.position, k = transform.localScale;
			return Math.Abs(p.x - c.x) < s.rect.width / 200f * k.x && Math.Abs(p.y - c.y) < s.rect.height / 200f * k.y;
		}
		internal static IEnumerable<T> Hits<T>(Vector2 p) where T : Collider =>
			Object.FindObjectsOfType<T>().Where(c => c.enabled && c.Holds(p)).OrderBy(c => c.transform.position.z);
	}

	public class BoxCollider : Collider {}
	public class Collider2D : Collider {}
	public class PolygonCollider2D : Collider2D {}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>The game casts along z, so this is a point test: the nearest collider at the origin.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1) =>
			new RaycastHit2D { collider = Collider.Hits<Collider2D>(origin).FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0) };
	}
}
