/*
 * Handles the main menu's button callbacks: toggling camera and rendering options stored in
 * PlayerPrefs, picking a skin that respawns the preview player, muting audio and loading scenes.
 * Awake resets the four option keys and creates the click sound that most handlers play. Start
 * finds the StatesAndScripts object, which the music, mute, skin and fade handlers need, so those
 * handlers must run after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public GameObject panel;
	public GameObject skinSection;
	public int lastLevel;
	public GameObject sure;
	public GameObject obj;
	public AudioClip clip;
	public bool threeD;
	public bool effectsOn;
	public bool dayOn;
	public bool motionBlur;
	public GameObject playerobj;
	public GameObject spawner;
	public GameObject chooseLevelObj;
	public int playedAll;
	private AudioSource audioButton;

	public virtual void Awake() {
		// The keys are reset on every menu load, while the bool fields keep their inspector
		// values; each toggle flips its field and writes the matching key.
		PlayerPrefs.SetInt("MOTIONBLUR", 1);
		PlayerPrefs.SetInt("CAMERAEFFECTS", 1);
		PlayerPrefs.SetInt("DAYRENDERER", 0);
		PlayerPrefs.SetInt("CAMPERSPECTIVE", 0);
		audioButton = AddAudio(clip, false, false, 0.7f);
		// An unset PLAYEDALL reads 0, so only a stored 1 shows the level chooser.
		playedAll = PlayerPrefs.GetInt("PLAYEDALL");
		if (playedAll == 1) chooseLevelObj.SetActive(true);
	}

	/// <summary>
	/// Each Toogle method flips its bool and stores the new state as 1 or 0 under its key.
	/// </summary>
	public virtual void ToogleMotionBlur() {
		if (motionBlur == true) {
			motionBlur = false;
			PlayerPrefs.SetInt("MOTIONBLUR", 0);
		} else {
			motionBlur = true;
			PlayerPrefs.SetInt("MOTIONBLUR", 1);
		}
	}

	public virtual void QualityChange() {
		// Loads build index 165 directly.
		Application.LoadLevel(165);
	}

	public virtual void ToogleDayOn() {
		if (dayOn == true) {
			dayOn = false;
			PlayerPrefs.SetInt("DAYRENDERER", 0);
		} else {
			dayOn = true;
			PlayerPrefs.SetInt("DAYRENDERER", 1);
		}
	}

	public virtual void ToogleEffects() {
		if (effectsOn == true) {
			effectsOn = false;
			PlayerPrefs.SetInt("CAMERAEFFECTS", 0);
		} else {
			effectsOn = true;
			PlayerPrefs.SetInt("CAMERAEFFECTS", 1);
		}
	}

	public virtual void ToogleThreeD() {
		if (threeD == true) {
			threeD = false;
			PlayerPrefs.SetInt("CAMPERSPECTIVE", 0);
		} else {
			threeD = true;
			PlayerPrefs.SetInt("CAMPERSPECTIVE", 1);
		}
	}

	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}

	public virtual void Start() {
		// Handlers that use obj will throw if no object has this tag.
		obj = GameObject.FindWithTag("StatesAndScripts");
	}

	public virtual void ChangeMusic() {
		obj.GetComponent<ScriptsAndStates>().ChangeMusicTrack();
	}

	public virtual void ChooseSkinNow() {
		audioButton.Play();
		panel.SetActive(false);
		skinSection.SetActive(true);
	}

	public virtual void NewGame() {
		audioButton.Play();
		// A new game stores level 2 and a restart count of 0, then loads through the same path as
		// continuing.
		PlayerPrefs.SetInt("PLAYERLEVEL", 2);
		PlayerPrefs.SetInt("TIMESRESTARTED", 0);
		PressedButtonPlayFullVersion();
	}

	public virtual void PressedButtonPlayFullVersion() {
		lastLevel = PlayerPrefs.GetInt("PLAYERLEVEL");
		// A stored level of 2 or below, including the 0 an unset key returns, loads index 2; a
		// stored 7 loads index 7.
		if (lastLevel > 2) Application.LoadLevel(lastLevel); else Application.LoadLevel(2);
	}

	public virtual void PressedButtonCredits() {
		audioButton.Play();
		panel.SetActive(true);
	}

	public virtual void EndQuit() {
		Application.Quit();
	}

	public virtual void ChangeAudio() {
		audioButton.Play();
		// Flips the mute flag on the AudioSource of the StatesAndScripts object.
		if (obj.GetComponent<AudioSource>().mute) obj.GetComponent<AudioSource>().mute = false; else obj.GetComponent<AudioSource>().mute = true;
	}

	public virtual void Skin1() {
		audioButton.Play();
		// Records the skin, then replaces the object tagged PlayerMain with a new playerobj at the
		// spawner, using this menu's rotation; Skin0 and Skin2 do the same with their numbers.
		obj.GetComponent<ScriptsAndStates>().ChangeSkin(1);
		UnityEngine.Object.Destroy(GameObject.FindWithTag("PlayerMain"));
		UnityEngine.Object.Instantiate(playerobj, spawner.transform.position, transform.rotation);
	}

	public virtual void Skin2() {
		audioButton.Play();
		obj.GetComponent<ScriptsAndStates>().ChangeSkin(2);
		UnityEngine.Object.Destroy(GameObject.FindWithTag("PlayerMain"));
		UnityEngine.Object.Instantiate(playerobj, spawner.transform.position, transform.rotation);
	}

	public virtual void Skin0() {
		audioButton.Play();
		obj.GetComponent<ScriptsAndStates>().ChangeSkin(0);
		UnityEngine.Object.Destroy(GameObject.FindWithTag("PlayerMain"));
		UnityEngine.Object.Instantiate(playerobj, spawner.transform.position, transform.rotation);
	}

	/// <summary>
	/// Hides the panel and shows the sure prompt for 3 seconds without showing the panel again; it
	/// must be started with StartCoroutine.
	/// </summary>
	public virtual IEnumerator sureCheck() {
		panel.SetActive(false);
		sure.SetActive(true);
		yield return new WaitForSeconds(3);
		sure.SetActive(false);
	}

	public virtual IEnumerator UserMadeLevesGo() {
		// BeginFade(1) returns the fade length, which is waited out before index 153 loads.
		float fadeTime = obj.GetComponent<FadeNewLevel>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel(153);
	}

	public virtual void Main() {}
}
