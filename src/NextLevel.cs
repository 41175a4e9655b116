using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class NextLevel : MonoBehaviour {
	public GameObject obj;
	public GameObject obj2;
	public GameObject[] player;
	public GameObject gold;

	/// <summary>
	/// Waits 0.1 s so that player objects are registered before the single check. If none remain,
	/// it waits 3.9 s more, spawns obj, fades (when the StatesAndScripts object is there) and loads
	/// the next build index. Otherwise it never checks again.
	/// </summary>
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(0.1f);
		player = GameObject.FindGameObjectsWithTag("PlayerMain");
		gold = GameObject.FindGameObjectWithTag("GoldPlayer");
		if (player.Length == 0 && gold == null)
		{
		yield return new WaitForSeconds(3.9f);
		UnityEngine.Object.Instantiate(obj, transform.position, transform.rotation);
		GameObject states = GameObject.FindGameObjectWithTag("StatesAndScripts");
		float fadeTime = states == null ? 0 : states.GetComponent<FadeNewLevel>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel(Application.loadedLevel + 1);
		}
	}

	public virtual void Main() {}
}
