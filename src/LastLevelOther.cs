/*
 * Declares only an empty Main and adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class LastLevelOther : MonoBehaviour {
	
	
	public virtual void Main () {
	}
}
