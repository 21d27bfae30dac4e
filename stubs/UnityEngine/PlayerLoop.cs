// A plain stand-in for the Unity engine's player loop: the one part that is not Unity's API. The
// host calls Frame for each frame and Reset to load the game afresh.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class PlayerLoop {
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static bool s_press;
		static GameObject s_mouseTarget;

		/// <summary>Set by Application.Quit: the host's loop ends.</summary>
		public static bool quit;

		/// <summary>Where the mouse (the touch) is, and whether it is held, for the next frame.</summary>
		public static void Mouse(Vector2 position, bool press) {
			Input.mousePosition = position;
			s_press = press;
		}

		static List<MonoBehaviour> Behaviours() =>
			Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		static void Send(MonoBehaviour b, string message) => MonoBehaviour.FindMethod(b.GetType(), message, 0)?.Invoke(b, null);

		static void SendMouse(string message) {
			if (s_mouseTarget == null || !s_mouseTarget.activeInHierarchy) return;
			foreach (MonoBehaviour b in s_mouseTarget.m_components.OfType<MonoBehaviour>().ToList()) Send(b, message);
		}

		/// <summary>Start, the mouse messages, Update, the coroutines and OnGUI, on active objects only.</summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Input.s_down = s_press && !Input.s_held;
			Input.s_up = !s_press && Input.s_held;
			Input.s_held = s_press;

			for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.m_started).ToList()).Count > 0;)
				foreach (MonoBehaviour b in fresh) { b.m_started = true; Send(b, "Start"); }

			if (Input.s_down) {
				s_mouseTarget = Collider.Hits<Collider>(Camera.main.ScreenToWorldPoint(Input.mousePosition)).FirstOrDefault()?.gameObject;
				SendMouse("OnMouseDown");
			} else if (Input.s_held) {
				SendMouse("OnMouseDrag");
			} else if (Input.s_up) {
				SendMouse("OnMouseUp");
				s_mouseTarget = null;
			}

			foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");

			foreach (Coroutine c in s_coroutines.ToList()) {
				if (c.m_owner == null) c.m_done = true;
				else if (c.m_owner.gameObject.activeInHierarchy && c.Ready(deltaTime)) c.Step();
			}
			s_coroutines.RemoveAll(c => c.m_done);

			foreach (MonoBehaviour b in Behaviours()) Send(b, "OnGUI");
		}

		/// <summary>Empties the scene and sets the game's static fields back to their defaults, as
		/// Unity does when it loads the game afresh.</summary>
		public static void Reset() {
			foreach (GameObject g in GameObject.s_all.ToList()) g.Kill();
			s_coroutines.Clear();
			Texture2D.s_byPtr.Clear();
			s_press = Input.s_held = Input.s_down = Input.s_up = quit = false;
			s_mouseTarget = null;
			Application.version = Application.bundleIdentifier = null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine"))) {
				Type[] types = a.GetTypes();
				if (!types.Any(t => t.IsSubclassOf(typeof(MonoBehaviour)))) continue;
				foreach (Type t in types.Where(t => !t.ContainsGenericParameters))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
	}
}
