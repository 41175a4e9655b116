/*
 * Level tests register setup actions per level index with Host.Level, then load levels or run
 * time. They check which level ends up loaded, how a fade moves alpha, and what a restart trigger
 * removes or reloads.
 */
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest {
	[Fact]
	public void NextLevelWaitsUntilNoCharacterIsLeftNextOnlyAndAAAMoveOn() {
		Menu();
		Host.Level(4, () => Add<NextLevel>().obj = Prefab("Fireworks"));
		Host.Level(5, () => {
			Add<NextLevel>();
			Thing("PlayerMain");
		});
		Host.Level(6, () => Add<AAA>());
		Application.LoadLevel(4);
		// At five seconds level 4 has not moved on yet. The fireworks have spawned and the fade
		// has started (fadeDir 1), and level 5 loads within the next half second.
		Host.Run(5);
		Assert.Equal(1, Count("Fireworks"));
		Assert.Equal(1, GameObject.FindWithTag("StatesAndScripts").GetComponent<FadeNewLevel>().fadeDir);
		Assert.Equal(4, Application.loadedLevel);
		Host.Run(0.5f);
		Assert.Equal(5, Application.loadedLevel);
		// A PlayerMain-tagged thing in level 5 keeps NextLevel from loading the next level even
		// after six more seconds.
		Host.Run(6);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(6, Loads(Add<NextOnly>().Next));
		Host.Run(0.9f);
		Assert.Equal(6, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(7, Application.loadedLevel);
		Host.Reset();
		Add<NextLevel>().obj = Prefab("Fireworks");
		Host.Run(4.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FadeMovesAlphaWithinOneAndFadesInOnALoad() {
		var fade = Add<FadeNewLevel>();
		Object.DontDestroyOnLoad(fade.gameObject);
		Host.Frame(0.5f);
		// Alpha falls from 1 to 0.6 in half a second, so 0.8 per second. BeginFade's 1.25 is 1 /
		// 0.8, and fading in reaches 0.4 after the same half second.
		Assert.Equal(0.6f, GUI.color.a, 3);
		Host.Frame(1);
		Assert.Equal(0, fade.alpha);
		Assert.Equal(1.25f, fade.BeginFade(1));
		Host.Frame(0.5f);
		Assert.Equal(0.4f, fade.alpha, 3);
		Host.Frame(1);
		Assert.Equal(1, fade.alpha);
		Application.LoadLevel(3);
		Host.Frame();
		Assert.Equal(-1, fade.fadeDir);
	}

	[Fact]
	public void RestartReloadsForThePlayerOnceAndRemovesAnythingElse() {
		var restart = Add<Restart>();
		Host.Frame();
		Collider box = Contact("Brocken");
		Enter(restart, box);
		Host.Frame();
		Assert.True(box == null);
		PlayerPrefs.SetInt("TIMESRESTARTED", 2);
		Physics.gravity = new Vector3(0, 9.81f, 0);
		Enter(restart, Contact("Player"));
		restart.restartNow();
		Assert.Equal(3, PlayerPrefs.GetInt("TIMESRESTARTED"));
		Assert.Equal(-9.81f, Physics.gravity.y);
		Host.Frame();
		Assert.True(restart == null);
	}
}
