/*
 * Shared base for the xUnit tests. The constructor resets the host before every test. Static
 * helpers create objects, tagged things, prefabs and trigger colliders, and send trigger messages
 * by name. Other helpers run an action plus a frame and report the loaded level, boot the menu or
 * a character, and feed touches.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in engine's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine, and builds what it needs as the example does.</summary>
public abstract class EngineTest {
	protected EngineTest() {
		Host.Reset();
	}

	protected static T Add<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

	protected static GameObject Thing(string tag, bool active = true) {
		var go = new GameObject(tag) { tag = tag };
		go.SetActive(active);
		return go;
	}

	protected static GameObject Prefab(string tag) {
		GameObject prefab = Host.Prefab(tag);
		prefab.tag = tag;
		return prefab;
	}

	protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	/// <summary>
	/// The collider sits on a fresh active object with the given tag and layer, ready to be passed
	/// to Enter, Stay or Exit.
	/// </summary>
	protected static Collider Contact(string tag, int layer = 0) {
		GameObject go = Thing(tag);
		go.layer = layer;
		return go.AddComponent<Collider>();
	}

	protected static void Enter(Component c, Collider other) => c.gameObject.SendMessage("OnTriggerEnter", other);
	protected static void Stay(Component c, Collider other) => c.gameObject.SendMessage("OnTriggerStay", other);
	protected static void Exit(Component c, Collider other) => c.gameObject.SendMessage("OnTriggerExit", other);

	/// <summary>
	/// The action is followed by exactly one frame, and the level index loaded after that frame is
	/// returned.
	/// </summary>
	protected static int Loads(Action press) {
		press();
		Host.Frame();
		return Application.loadedLevel;
	}

	protected static MainMenu Menu() {
		Program.Menu();
		Host.Frame();
		return Program.menu.GetComponent<MainMenu>();
	}

	protected static MovePlayer Character() {
		var move = Program.Character(new GameObject("Character")).GetComponent<MovePlayer>();
		Host.Frame();
		return move;
	}

	/// <summary>
	/// Each tuple becomes a touch with that phase and screen position. All of them are handed to
	/// the host together, then one frame runs.
	/// </summary>
	protected static void Fingers(params (TouchPhase phase, float x, float y)[] fingers) {
		Host.Touches(Array.ConvertAll(fingers, f => new Touch { phase = f.phase, position = new Vector2(f.x, f.y) }));
		Host.Frame();
	}

	protected static int Anim(MovePlayer p) => p.anim.GetInteger("Anims");
}
