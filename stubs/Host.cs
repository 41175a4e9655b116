// Stand-in for Unity's engine (namespace UnityEngine), not Unity itself: the engine's services that
// the scripts in src/ call (Time, Input, PlayerPrefs, Physics, Application, Screen, Event, GUI), and
// Host, the calls with which the example and the tests do the engine's part: levels, prefabs, touches
// and frames. Contacts and button presses are GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> doomed = new List<Object>();
		internal static int pendingLevel = -1;
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static int frame;
		static float fixedTime;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>A fresh engine: no objects, levels or prefs, time 0, level 0, default gravity.</summary>
		public static void Reset() {
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			levels.Clear();
			pendingLevel = -1;
			quit = false;
			Time.time = Time.deltaTime = fixedTime = 0;
			Application.loadedLevel = 0;
			Input.touches = new Touch[0];
			PlayerPrefs.DeleteAll();
			Physics.gravity = new Vector3(0, -9.81f, 0);
		}

		/// <summary>Registers what Application.LoadLevel(index) builds; a level without one loads empty.</summary>
		public static void Level(int index, Action build) {
			levels[index] = build;
		}

		/// <summary>An object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		public static void Touches(params Touch[] touches) {
			Input.touches = touches;
		}

		/// <summary>
		/// One frame: Awake, Start, Update, FixedUpdate once for each 0.02 s step that the frame
		/// completes, OnGUI for a Layout and a Repaint event, coroutines, then pending destroys and a
		/// pending level load.
		/// </summary>
		public static void Frame(float deltaTime = 0.02f) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frame++;
			AwakeAll();
			foreach (MonoBehaviour b in Behaviours()) if (!b.started && b.Live) {
				b.started = true;
				Call(b, "Start");
			}
			CallStarted("Update");
			for (fixedTime += deltaTime; fixedTime > Time.fixedDeltaTime - 1e-4f; fixedTime -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				CallStarted("FixedUpdate");
			}
			Time.deltaTime = deltaTime;
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event { type = type };
				CallStarted("OnGUI");
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.owner.Live) coroutines.Remove(c);
				else if (c.frame < frame && Time.time >= c.until - 1e-4f) Step(c);
			}
			foreach (Object o in doomed.ToArray()) {
				if (o is GameObject go) Kill(go);
				else if (o is Component c) c.gameObject.components.Remove(c);
				o.destroyed = true;
			}
			doomed.Clear();
			if (pendingLevel >= 0) Load();
		}

		public static void Run(float seconds, float deltaTime = 0.02f) {
			for (float t = deltaTime; t < seconds + 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		static void CallStarted(string message) {
			foreach (MonoBehaviour b in Behaviours()) if (b.started && b.Live) Call(b, message);
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(o => o.Live).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		internal static void AwakeAll() {
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken && b.Live) {
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		internal static void Call(MonoBehaviour b, string name, object arg = null) {
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			if (result is IEnumerator routine) b.StartCoroutine(routine);
		}

		/// <summary>Resumes a coroutine: after WaitForSeconds by Time.time, else in the next frame.</summary>
		internal static void Step(Coroutine c) {
			c.frame = frame;
			if (!c.routine.MoveNext()) coroutines.Remove(c);
			else c.until = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static void Kill(GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parentT?.children.Remove(go.transform);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
		}

		static void Load() {
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parentT == null && !go.prefab && !go.keep) Kill(go);
			Application.loadedLevel = level;
			if (levels.TryGetValue(level, out Action build)) build();
			AwakeAll();
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnLevelWasLoaded", level);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Host.pendingLevel = index;
		}

		public static void Quit() {
			Host.quit = true;
		}
	}

	public static class Screen {
		public static int width => 1280;
		public static int height => 720;
	}

	public enum EventType { Layout, Repaint }

	/// <summary>The GUI event that OnGUI runs for.</summary>
	public class Event {
		public static Event current { get; internal set; }
		public EventType type { get; internal set; }
	}

	/// <summary>No renderer: DrawTexture draws nothing.</summary>
	public static class GUI {
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image) {}
	}
}
