/*
 * Loads the scene at the next build index when Next is called.
 */
using System;
using UnityEngine;

[System.Serializable]
public class NextOnly : MonoBehaviour {
	public virtual void Next() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public virtual void Main() {}
}
