/*
 * Menu tests boot the main menu through Program.Menu. They check the persistent StatesAndScripts
 * object, the PlayerPrefs keys that buttons write, and music and mute. They also cover skin
 * previews, panels and quit, the pause menu, extras and achievements, mostly comparing the index
 * returned by Loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest {
	[Fact]
	public void ScriptsAndStatesPlaysTrackOneStaysAcrossLoadsAndTracksTheLevel() {
		Host.Level(0, Program.Menu);
		Application.LoadLevel(0);
		Host.Frame();
		GameObject states = GameObject.FindWithTag("StatesAndScripts");
		var scripts = states.GetComponent<ScriptsAndStates>();
		var music = states.GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Same(scripts.track1, music.clip);
		Assert.Equal(1, PlayerPrefs.GetInt("CAMERAEFFECTS"));
		PlayerPrefs.SetInt("CAMPERSPECTIVE", 1);
		// Loading level 37 must keep the same StatesAndScripts instance and record 37 in
		// playerLevel. PLAYEDALL becomes 1, and CAMPERSPECTIVE keeps the value set just before.
		Assert.Equal(37, Loads(() => Application.LoadLevel(37)));
		Assert.True(GameObject.FindWithTag("StatesAndScripts") == states);
		Assert.Equal(37, ScriptsAndStates.playerLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYEDALL"));
		Assert.Equal(1, PlayerPrefs.GetInt("CAMPERSPECTIVE"));
		scripts.ChangeSkin(2);
		Assert.Equal(2, PlayerPrefs.GetInt("PLAYERSKIN"));
		// Back is expected to load level 1 and clear CAMPERSPECTIVE to 0.
		Assert.Equal(1, Loads(scripts.Back));
		Assert.Equal(0, PlayerPrefs.GetInt("CAMPERSPECTIVE"));
	}

	[Fact]
	public void NewGameStartsAtLevelTwoAndContinueLoadsTheStoredLevel() {
		MainMenu menu = Menu();
		Object.DontDestroyOnLoad(menu.gameObject);
		PlayerPrefs.SetInt("TIMESRESTARTED", 4);
		PlayerPrefs.SetInt("PLAYERLEVEL", 9);
		// NewGame ignores the stored level 9. It loads level 2, stores 2 and clears the restart
		// count of 4 set above.
		Assert.Equal(2, Loads(menu.NewGame));
		Assert.Equal(2, PlayerPrefs.GetInt("PLAYERLEVEL"));
		Assert.Equal(0, PlayerPrefs.GetInt("TIMESRESTARTED"));
		PlayerPrefs.SetInt("PLAYERLEVEL", 7);
		Assert.Equal(7, Loads(menu.PressedButtonPlayFullVersion));
		PlayerPrefs.DeleteAll();
		// With all prefs deleted, the continue button falls back to level 2.
		Assert.Equal(2, Loads(menu.PressedButtonPlayFullVersion));
	}

	[Fact]
	public void ThePauseMenuSavesTheLevelAndAsksBeforeGoingBack() {
		Menu();
		FindObjectStates pause = null;
		Host.Level(5, () => {
			pause = Add<FindObjectStates>();
			pause.check = Thing("Check", false);
			pause.securitycheck = true;
		});
		Host.Level(1, () => pause = Add<FindObjectStates>());
		Application.LoadLevel(5);
		// A short run after loading level 5 is enough for the pause script to store 5 as
		// PLAYERLEVEL.
		Host.Run(0.04f);
		Assert.Equal(5, PlayerPrefs.GetInt("PLAYERLEVEL"));
		pause.GoToMain();
		Assert.True(pause.check.active);
		pause.No();
		Assert.False(pause.check.active);
		Assert.Equal(1, Loads(pause.Yes));
		// Level 1's setup reassigns pause, so levelSelect holds the level-1 instance. There
		// GoToMain is expected to destroy it while PLAYERLEVEL stays 5.
		FindObjectStates levelSelect = pause;
		Host.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("PLAYERLEVEL"));
		levelSelect.GoToMain();
		Host.Frame();
		Assert.True(levelSelect == null);
		// After a reset with no registered levels, Yes and GoToMain still load level 1.
		Host.Reset();
		pause = Add<FindObjectStates>();
		Host.Frame();
		Assert.Equal(1, Loads(pause.Yes));
		Host.Reset();
		Assert.Equal(1, Loads(pause.GoToMain));
	}

	[Fact]
	public void OptionsAreResetOnAwakeAndEachToggleFlipsItsPref() {
		PlayerPrefs.SetInt("MOTIONBLUR", 0);
		PlayerPrefs.SetInt("CAMPERSPECTIVE", 1);
		MainMenu menu = Add<MainMenu>();
		// Creating MainMenu overwrites both prefs set above, turning motion blur on and the 3D
		// perspective off.
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("MOTIONBLUR"));
		Assert.Equal(0, PlayerPrefs.GetInt("CAMPERSPECTIVE"));
		var toggles = new (System.Action, string)[] { (menu.ToogleMotionBlur, "MOTIONBLUR"), (menu.ToogleDayOn, "DAYRENDERER"), (menu.ToogleEffects, "CAMERAEFFECTS"), (menu.ToogleThreeD, "CAMPERSPECTIVE") };
		foreach (var (toggle, key) in toggles) {
			toggle();
			Assert.Equal(1, PlayerPrefs.GetInt(key));
			toggle();
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		}
		Assert.Equal(165, Loads(menu.QualityChange));
	}

	[Fact]
	public void MusicCyclesTracksAndSoundMutes() {
		MainMenu menu = Menu();
		var scripts = GameObject.FindWithTag("StatesAndScripts").GetComponent<ScriptsAndStates>();
		var music = scripts.GetComponent<AudioSource>();
		// ChangeMusic switches the StatesAndScripts music between track1 and track2 and keeps it
		// playing. ChangeAudio flips mute.
		menu.ChangeMusic();
		Assert.Same(scripts.track2, music.clip);
		Assert.True(music.isPlaying);
		menu.ChangeMusic();
		Assert.Same(scripts.track1, music.clip);
		menu.ChangeAudio();
		Assert.True(music.mute);
		menu.ChangeAudio();
		Assert.False(music.mute);
	}

	[Fact]
	public void SkinsAreStoredAndWornByCharactersAndTheDead() {
		MainMenu menu = Menu();
		menu.ChooseSkinNow();
		Assert.True(menu.skinSection.active);
		menu.Skin1();
		Host.Frame();
		GameObject first = GameObject.FindWithTag("PlayerMain");
		// A second skin choice destroys the first PlayerMain preview and spawns a new one at the
		// spawner. The new preview's objForSkin3 wears skin2 and is parented to it.
		menu.Skin2();
		Host.Frame();
		Assert.True(first == null);
		Assert.Equal(2, PlayerPrefs.GetInt("PLAYERSKIN"));
		var preview = GameObject.FindWithTag("PlayerMain").GetComponent<MovePlayer>();
		Assert.Equal(menu.spawner.transform.position, preview.transform.position);
		Assert.Same(preview.skin2, preview.objForSkin3.GetComponent<Renderer>().material.mainTexture);
		Assert.Equal(preview.transform, preview.objForSkin3.transform.parent);

		menu.Skin0();
		Assert.Equal(0, PlayerPrefs.GetInt("PLAYERSKIN"));
		// A ScriptForDead given the preview's skin objects reads PLAYERSKIN 1 on its first frame
		// and puts skin1 on objForSkin1.
		PlayerPrefs.SetInt("PLAYERSKIN", 1);
		var dead = Add<ScriptForDead>();
		(dead.objForSkin1, dead.objForSkin2, dead.objForSkin3) = (preview.objForSkin1, preview.objForSkin2, preview.objForSkin3);
		(dead.skin0, dead.skin1) = (preview.skin0, preview.skin1);
		Host.Frame();
		Assert.Same(dead.skin1, preview.objForSkin1.GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void MenuPanelsQuitAndUserLevels() {
		PlayerPrefs.SetInt("PLAYEDALL", 1);
		MainMenu menu = Menu();
		Assert.True(menu.chooseLevelObj.active);
		menu.PressedButtonCredits();
		Assert.True(menu.panel.active);
		menu.gameObject.SendMessage("sureCheck");
		// The quit confirmation replaces the credits panel and hides itself again between 2.9 and
		// 3.1 seconds later.
		Assert.False(menu.panel.active);
		Assert.True(menu.sure.active);
		Host.Run(2.9f);
		Assert.True(menu.sure.active);
		Host.Run(0.2f);
		Assert.False(menu.sure.active);
		menu.EndQuit();
		Assert.True(Host.quit);
		menu.gameObject.SendMessage("UserMadeLevesGo");
		// UserMadeLevesGo starts a fade (fadeDir 1), and level 153 loads between 1.2 and 1.3
		// seconds later.
		Assert.Equal(1, GameObject.FindWithTag("StatesAndScripts").GetComponent<FadeNewLevel>().fadeDir);
		Host.Run(1.2f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.1f);
		Assert.Equal(153, Application.loadedLevel);
	}

	[Fact]
	public void ExtrasOpenTheirLevelsAndSpendSkips() {
		var extras = Add<GameExtras>();
		extras.obj = Thing("NoSkips", false);
		Object.DontDestroyOnLoad(extras.gameObject);
		PlayerPrefs.SetInt("PLAYERLEVEL", 7);
		// With no SKIPS stored, skipping only shows the NoSkips object. With 2 skips it loads
		// PLAYERLEVEL + 1 (7 gives 8) and leaves 1 skip.
		extras.SkipLevelNow();
		Assert.True(extras.obj.active);
		PlayerPrefs.SetInt("SKIPS", 2);
		Assert.Equal(8, Loads(extras.SkipLevelNow));
		Assert.Equal(1, PlayerPrefs.GetInt("SKIPS"));
		Assert.Equal(166, Loads(extras.AchievementsLocation));
		Assert.Equal(167, Loads(extras.ReadAbout));
	}

	[Fact]
	public void AchievementsShowTheTrophyOfEachFlagSet() {
		foreach (string flag in new[] { "TutorialAchievment", "RestartedMultipleTimesAchievment", "GameStartedAchievment" }) PlayerPrefs.SetInt(flag, 1);
		var a = Add<Achievementsmanager>();
		(a.unlock1, a.unlock2, a.unlock3, a.unlock4, a.unlock5, a.unlock6) = (Thing("1", false), Thing("2", false), Thing("3", false), Thing("4", false), Thing("5", false), Thing("6", false));
		Host.Frame();
		// The three flags set map to unlock1, unlock3 and unlock4, and the other three trophies
		// stay hidden.
		Assert.Equal(new[] { true, false, true, true, false, false }, new[] { a.unlock1.active, a.unlock2.active, a.unlock3.active, a.unlock4.active, a.unlock5.active, a.unlock6.active });
	}
}
