// The start: does the engine's part that Unity does in the game. It builds the menu and one small
// level from the real scripts, wired as the Inspector would, feeds touches and contacts, runs frames
// and prints what happens.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each level build reassigns these, so after a load they name the new objects, and the old
	/// ones compare equal to null once destroyed.
	/// </summary>
	public static GameObject menu, character, pause, goal, ground;

	/// <summary>
	/// 22050 samples at 44100 Hz give a clip length of 0.5 s.
	/// </summary>
	public static AudioClip Clip(string name) => AudioClip.Create(name, 22050, 1, 44100, false);

	static void Main() {
		// Levels 0 and 1 both build the menu, and 2 and 3 the small level. LoadLevel only marks
		// the load, and level 0 is built at the end of the next Frame.
		Host.Level(0, Menu);
		Host.Level(1, Menu);
		Host.Level(2, SmallLevel);
		Host.Level(3, SmallLevel);
		Application.LoadLevel(0);
		Host.Frame();
		Show("the menu");
		menu.SendMessage("NewGame");
		// Run(0.1f) runs five frames of 0.02 s; the 1e-4 tolerance in Run keeps the fifth despite
		// float rounding.
		Host.Run(0.1f);
		Show("New game pressed");
		// Touches stay in Input until they are replaced, so this finger keeps its last state
		// through the frames that follow.
		Host.Touches(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) });
		Host.Frame();
		Host.Touches(new Touch { phase = TouchPhase.Moved, position = new Vector2(160, 100) });
		Host.Run(0.5f);
		Show("one finger drags right");
		Host.Touches(new Touch { phase = TouchPhase.Moved, position = new Vector2(170, 200) });
		Host.Frame();
		Show("the finger goes up: a jump, velocity up " + character.GetComponent<Rigidbody>().velocity.y);
		// With no arguments, this clears all touches, so no finger is down.
		Host.Touches();
		Host.Run(0.6f);
		// There is no collision solver, so landing is sent by hand as OnTriggerEnter with the
		// collider of the ground, tagged Boden.
		character.SendMessage("OnTriggerEnter", ground.GetComponent<Collider>());
		Host.Frame();
		Show("landed on the ground");
		goal.SendMessage("OnTriggerEnter", character.GetComponent<Collider>());
		Host.Run(1.1f);
		Show("reached the goal: the character is swapped for the goal object");
		Host.Run(5.2f);
		Show("NextLevel found no character left, faded and loaded the next level");
		// SmallLevel reassigns pause on each build, so this reaches the pause menu of the level
		// loaded now; menu below works the same way.
		pause.SendMessage("GoToMain");
		Host.Frame();
		Show("the pause menu's main button: back to level select");
		menu.SendMessage("PressedButtonPlayFullVersion");
		Host.Frame();
		Show("Continue loads the saved level");
	}

	static void Show(string step) {
		// Wire also tags the SuperCharacter and CharacterWithGun prefabs PlayerMain, but
		// FindWithTag skips prefabs because they are never live, so only a character in the scene
		// is found.
		GameObject player = GameObject.FindWithTag("PlayerMain");
		string state = player == null ? "no character" : string.Format("character at ({0:0.00}, {1:0.00}), animation {2}",
			player.transform.position.x, player.transform.position.y, player.GetComponent<Animator>().GetInteger("Anims"));
		Console.WriteLine("{0,-70} level {1}, {2}, PLAYERLEVEL {3}", step + ":", Application.loadedLevel, state, PlayerPrefs.GetInt("PLAYERLEVEL"));
	}

	static GameObject Panel(string name) {
		var panel = new GameObject(name);
		// While inactive, its behaviours get no calls and FindWithTag skips it, until something
		// calls SetActive(true).
		panel.SetActive(false);
		return panel;
	}

	public static void Menu() {
		// This is built only when no live object carries the tag, so loading the menu again adds
		// no second one while the first is alive.
		if (GameObject.FindWithTag("StatesAndScripts") == null) {
			var states = new GameObject("ScriptsAndStates") { tag = "StatesAndScripts" };
			var scripts = states.AddComponent<ScriptsAndStates>();
			scripts.track1 = Clip("track1");
			scripts.track2 = Clip("track2");
			states.AddComponent<FadeNewLevel>().fadeOutTexture = new Texture2D(1, 1);
		}
		menu = new GameObject("Menu");
		var mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.clip = Clip("click");
		mainMenu.panel = Panel("Credits");
		mainMenu.skinSection = Panel("Skins");
		mainMenu.sure = Panel("Sure");
		mainMenu.chooseLevelObj = Panel("ChooseLevel");
		mainMenu.spawner = new GameObject("Spawner");
		// The preview is built on a prefab, so it stays out of the scene until it is instantiated.
		mainMenu.playerobj = Character(Host.Prefab("PreviewCharacter"));
	}

	public static void SmallLevel() {
		ground = new GameObject("Ground") { tag = "Boden" };
		ground.AddComponent<Collider>();
		character = Character(new GameObject("Character"));
		pause = new GameObject("PauseMenu");
		pause.AddComponent<FindObjectStates>().check = Panel("Sure");
		goal = new GameObject("Goal");
		goal.transform.position = new Vector3(3, 0, 0);
		var goalObject = Host.Prefab("GoalReached");
		// goalObject is a prefab as well; the SuperPlayer on the goal gets it as obj.
		goalObject.AddComponent<NextLevel>().obj = Host.Prefab("Fireworks");
		goal.AddComponent<SuperPlayer>().obj = goalObject;
	}

	/// <summary>A character with its prefabs: newPlayer carries a gun that fires Bullet prefabs.</summary>
	public static GameObject Character(GameObject go) {
		MovePlayer move = Wire(go), super = Wire(Host.Prefab("SuperCharacter")), gun = Wire(Host.Prefab("CharacterWithGun"));
		gun.hasGun = true;
		gun.gunObjLeft = gun.SpanwergunObjLeft = Part("GunLeft", gun.gameObject);
		gun.gunObjRight = gun.SpawnergunObjRight = Part("GunRight", gun.gameObject);
		gun.bulletLeft = Bullet(-1);
		gun.bulletRight = Bullet(1);
		// move and super point newPlayer at the gun prefab, and move and gun point newSuperPlayer
		// at the super prefab. Instantiate remaps only references into the copied object, so
		// copies keep pointing at these prefabs.
		move.newPlayer = super.newPlayer = gun.gameObject;
		move.newSuperPlayer = gun.newSuperPlayer = super.gameObject;
		return go;
	}

	static MovePlayer Wire(GameObject go) {
		go.tag = "PlayerMain";
		go.AddComponent<Collider>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<Animator>();
		var move = go.AddComponent<MovePlayer>();
		move.playerObject = go;
		move.objForSkin1 = Part("Body", go);
		move.objForSkin2 = Part("Head", go);
		move.objForSkin3 = Part("Legs", go);
		move.skin0 = new Texture2D(1, 1);
		move.skin1 = new Texture2D(1, 1);
		move.skin2 = new Texture2D(1, 1);
		move.objDead = Host.Prefab("Dead");
		move.objDeadSpanwer = move.objForSkin1;
		move.clipRun = Clip("run");
		move.clipJump = Clip("jump");
		move.clipJumpLand = Clip("land");
		move.clipFeder = Clip("spring");
		move.clipChanged = Clip("change");
		move.clipWaterContact = Clip("water");
		move.isAbleToBePlayed = true;
		move.changeAllowed = true;
		return move;
	}

	/// <summary>
	/// The part is made at the world origin, and the parent setter keeps that world position, so it
	/// sits on the character only because the character is at the origin when built.
	/// </summary>
	static GameObject Part(string name, GameObject character) {
		var part = new GameObject(name);
		part.AddComponent<Renderer>();
		part.transform.parent = character.transform;
		return part;
	}

	/// <summary>
	/// a sets the direction: -1 for bulletLeft and 1 for bulletRight, which the tests see as x
	/// velocities of -10 and 10.
	/// </summary>
	static GameObject Bullet(int a) {
		var go = Host.Prefab("Bullet");
		go.tag = "Bullet";
		var bullet = go.AddComponent<Bullet>();
		bullet.rb = go.AddComponent<Rigidbody>();
		bullet.a = a;
		return go;
	}
}
