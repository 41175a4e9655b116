/*
 * When OnLevelWasLoaded runs, it waits one second and then loads the scene whose build index
 * follows the current one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AAA : MonoBehaviour {
	
	public virtual IEnumerator  OnLevelWasLoaded (){
		yield return new WaitForSeconds(1);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
