/*
 * Change sets didchange to true; nothing shown here resets it.
 */
using UnityEngine;

[System.Serializable]
public class ChangePlayerScript : MonoBehaviour {
	public bool didchange;
	
	public virtual void Change () {
		didchange = true;
	}
	
	
	
	public virtual void Main () {
	}
}
