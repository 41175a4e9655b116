/*
 * Plays looping background music, sets gravity and camera and display preferences, and stores the
 * loaded scene index in a static field that other code can read across scenes. Awake creates the
 * AudioSource that ChangeMusicTrack reuses, so music can only be switched after Awake.
 */
using UnityEngine;

public class ScriptsAndStates : MonoBehaviour {
	public static int playerLevel; //checks what level we're in
																//0 = menu, 1 = selectLvl (full)
																//Stage1 == 3, 2-36
																//37 == boss, 38 == endScreen
	public static int skin;
	public Texture skin1;
	public Texture skin2;
	public int musicTrack = 0; //0 == course, 1 == vipkid
	public AudioClip track1;
	public AudioClip track2;
	public bool isThreeD;
	private AudioSource trackMusic;
	void Awake () {
		//gravity
		Physics.gravity = new Vector3(0, -9.81f, 0);
		//ENTIREGAMESOUND
		trackMusic = AddAudio (track1, true, false, 0.3f);
		trackMusic.Play();
		playerLevel = 0;
		musicTrack = 0;
		// Keeps this object and its music alive when later scenes load, so the track plays without
		// restarting.
		Object.DontDestroyOnLoad(transform.gameObject);
		PlayerPrefs.SetInt("CAMPERSPECTIVE", 0);
		PlayerPrefs.SetInt("CAMERAEFFECTS", 1);
		PlayerPrefs.SetInt("DAYRENDERER", 0);
	}
	public void ChangeSkin (int newSkin) {
		skin = newSkin;
		PlayerPrefs.SetInt("PLAYERSKIN", skin);
	}
	public void Back () {
		Application.LoadLevel(1);
	}
	/// <summary>
	/// Scene index 1 resets the same three preferences Awake sets, and scene 37 sets PLAYEDALL.
	/// </summary>
	void OnLevelWasLoaded (int level) {
		playerLevel = level;
		if (level == 1) {
			PlayerPrefs.SetInt("CAMPERSPECTIVE", 0);
			PlayerPrefs.SetInt("CAMERAEFFECTS", 1);
			PlayerPrefs.SetInt("DAYRENDERER", 0);
		}
		if (level == 37) {
			PlayerPrefs.SetInt("PLAYEDALL", 1);
		}
		transform.rotation = Quaternion.Euler(new Vector3(11.64839f,0,0));
	}
	public AudioSource AddAudio (AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
	public void ChangeMusicTrack () {
		// Cycles between 0 and 1: from 1 the increment gives 2, which wraps to 0 and plays track1.
		musicTrack = musicTrack + 1;
		if (musicTrack > 1) {
			musicTrack = 0;
		}
		if (musicTrack == 0) {
			trackMusic.Stop();
			trackMusic.clip = track1;
			trackMusic.Play();
		} else if (musicTrack == 1) {
			trackMusic.Stop();
			trackMusic.clip = track2;
			trackMusic.Play();
		}
	}
	public void Save () {
		// Scenes 0 and 1 are never saved, so the menu and level select leave stored progress
		// unchanged.
		if (playerLevel > 1) {
		PlayerPrefs.SetInt("PLAYERLEVEL", playerLevel);
		}
	}
}
