// A plain stand-in for the Unity engine (objects, components, transforms, behaviours and
// coroutines): only what the game, the example and DrawPlagin call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string m_name;
		internal bool m_destroyed;
		public virtual string name { get => m_name; set => m_name = value; }
		internal virtual bool alive => !m_destroyed;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || !o.alive;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Copies the object with its children and components; the copy's fields that
		/// pointed inside the original point at the copy's own parts.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = original.Copy(null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			foreach (Object part in map.Values)
				for (Type t = part.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(part) is Object o && map.TryGetValue(o, out Object mine)) f.SetValue(part, mine);
			return copy;
		}

		/// <summary>
		/// This stub destroys at once and only a GameObject. Unity waits until the end of the frame
		/// and also destroys a component passed to it.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject go) go.Kill();
		}

		/// <summary>
		/// This does nothing here, unlike Unity, which keeps the object when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.s_all.Where(g => g.activeInHierarchy).SelectMany(g => g.m_components).OfType<T>().ToArray();
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> s_all = new List<GameObject>();
		internal readonly List<Component> m_components = new List<Component>();
		bool m_active = true;
		/// <summary>
		/// Any string is accepted here; Unity rejects a tag that is not defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			s_all.Add(this);
			foreach (Type t in components) if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeInHierarchy => m_active && alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This only sets the flag; Unity also runs OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => m_active = value;

		void Attach(Component c) { c.m_gameObject = this; m_components.Add(c); }
		public Component AddComponent(Type type) { var c = (Component)Activator.CreateInstance(type, true); Attach(c); return c; }
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => m_components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) return default;
			T mine = GetComponent<T>();
			return mine != null ? mine : transform.m_children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// This matches the exact name only; Unity also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) => s_all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>Calls the method of that name, with at most one parameter, on each behaviour.</summary>
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in m_components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = MonoBehaviour.FindMethod(b.GetType(), methodName, value == null ? 0 : 1);
				if (m == null) continue;
				received = true;
				// A string value is converted to the parameter's type here; Unity passes the value
				// unchanged.
				object[] args = value == null ? null : new[] { value is string s ? Convert.ChangeType(s, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) : value };
				m.Invoke(b, args);
			}
			// This stub only writes a line, while Unity reports a missing receiver as an error by
			// default.
			if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = tag, layer = layer, m_active = m_active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in m_components.Where(c => c != transform)) {
				// This is a shallow copy: arrays and other reference fields are shared with the
				// original, and private fields are copied too. Unity copies serialized fields only
				// and gives each copy its own arrays.
				var mine = (Component)c.Clone();
				if (mine is MonoBehaviour b) b.m_started = false;
				copy.Attach(mine);
				map[c] = mine;
			}
			foreach (Transform child in transform.m_children.ToList()) child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		internal void Kill() {
			m_destroyed = true;
			s_all.Remove(this);
			foreach (Transform child in transform.m_children.ToList()) child.gameObject.Kill();
			transform.parent?.m_children.Remove(transform);
		}
	}

	public class Component : Object {
		internal GameObject m_gameObject;
		public GameObject gameObject => m_gameObject;
		public Transform transform => m_gameObject.transform;
		public override string name { get => m_gameObject.name; set => m_gameObject.name = value; }
		internal override bool alive => m_gameObject.alive;
		internal object Clone() => MemberwiseClone();
		public T GetComponent<T>() => m_gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
		public bool CompareTag(string tag) => m_gameObject.tag == tag;
	}

	/// <summary>The world position is the parent's plus the local one, with no parent scale or rotation.</summary>
	public class Transform : Component {
		Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get => m_parent == null ? localPosition : m_parent.position + localPosition;
			set => localPosition = m_parent == null ? value : value - m_parent.position;
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get => m_parent;
			set {
				Vector3 p = position;
				m_parent?.m_children.Remove(this);
				m_parent = value;
				value?.m_children.Add(this);
				position = p;
			}
		}
	}

	public class RectTransform : Transform {}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool m_started;
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int args) {
			if (s_methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return s_methods[(type, name, args)] = found;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		/// <summary>Runs the named method to its first yield at once.</summary>
		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1);
			var routine = new Coroutine(this, methodName, (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
			PlayerLoop.s_coroutines.Add(routine);
			routine.Step();
			return routine;
		}

		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in PlayerLoop.s_coroutines.Where(c => c.m_owner == this && c.m_name == methodName)) c.m_done = true;
		}

		public void StopAllCoroutines() {
			foreach (Coroutine c in PlayerLoop.s_coroutines.Where(c => c.m_owner == this)) c.m_done = true;
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public sealed class Coroutine {
		internal readonly MonoBehaviour m_owner;
		internal readonly string m_name;
		readonly IEnumerator m_routine;
		object m_wait;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, string name, IEnumerator routine) { m_owner = owner; m_name = name; m_routine = routine; }

		/// <summary>True once what it yielded on is over: a frame, the seconds, or another coroutine.</summary>
		internal bool Ready(float deltaTime) {
			if (m_wait is WaitForSeconds w) return (w.m_left -= deltaTime) <= 0.0001f;
			return !(m_wait is Coroutine c) || c.m_done;
		}

		internal void Step() {
			if (m_done) return;
			if (m_routine.MoveNext()) m_wait = m_routine.Current;
			else m_done = true;
		}
	}

	public class WaitForSeconds {
		internal float m_left;
		public WaitForSeconds(float seconds) { m_left = seconds; }
	}
}
