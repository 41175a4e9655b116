// Stand-in for Unity's engine (namespace UnityEngine), not Unity itself: objects, components,
// transforms and behaviours, with only the members that the scripts in src/ call. Host.cs does the
// engine's own part (frames, messages, level loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			if (ReferenceEquals(b, null)) return ReferenceEquals(a, null) || a.destroyed;
			if (ReferenceEquals(a, null)) return b.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>
		/// Copies the GameObject (or a component's GameObject) with its components and children into
		/// the scene; fields that point inside the original point at the copy's counterparts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = GameObject.Copy(original as GameObject ?? ((Component)original).gameObject, map);
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object v && map.TryGetValue(v, out Object counterpart)) f.SetValue(o, counterpart);
			copy.transform.parentT = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.AwakeAll();
			return map[original];
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			if (obj != null) Host.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true, prefab, keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool active => activeSelf;
		internal bool Live => !destroyed && activeSelf && (transform.parentT == null ? !prefab : transform.parentT.gameObject.Live);

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

		public T AddComponent<T>() where T : Component {
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.Live);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.tag == tag && o.Live).ToArray();

		/// <summary>
		/// Calls the method of that name, public or not, on each behaviour of an active object, with
		/// or without the value; an IEnumerator result runs as a coroutine.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			if (Live) foreach (Component c in components.ToArray()) if (c is MonoBehaviour b) Host.Call(b, methodName, value);
		}

		internal static GameObject Copy(GameObject original, Dictionary<Object, Object> map) {
			GameObject go = (GameObject)original.Copy();
			go.prefab = go.keep = false;
			go.components = new List<Component>();
			map[original] = go;
			Host.objects.Add(go);
			foreach (Component c in original.components) {
				Component k = (Component)c.Copy();
				k.gameObject = go;
				k.Copied();
				go.components.Add(k);
				map[c] = k;
			}
			go.transform.children = new List<Transform>();
			foreach (Transform child in original.transform.children) {
				Transform t = Copy(child.gameObject, map).transform;
				t.parentT = go.transform;
				go.transform.children.Add(t);
			}
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual void Copied() {}
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get => parentT;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition;
			set => localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
		}

		public Quaternion rotation {
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		internal bool Live => !destroyed && gameObject.Live;

		/// <summary>Runs to the first yield at once; the frames resume it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(c);
			Host.Step(c);
			return c;
		}

		internal override void Copied() {
			awoken = started = false;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Collider : Component {}

	/// <summary>What the host hands to OnCollisionEnter and OnCollisionExit.</summary>
	public class Collision {
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;

		public Collision(GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}
}
