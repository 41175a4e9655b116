/*
 * Handles going back to the main menu: Start finds StatesAndScripts and calls Save, then GoToMain
 * shows the check object or calls Yes, which loads level 1 or calls Back.
 */
using UnityEngine;

[System.Serializable]
public class FindObjectStates : MonoBehaviour {
	public GameObject obj;
	
	public GameObject check;
	
	public bool securitycheck;
	
	
	public virtual void Start () {
		// ScriptsAndStates may be absent; GoToMain and Yes then load level select themselves.
		obj = GameObject.FindWithTag("StatesAndScripts");
		if (!(obj==null)) {
			obj.GetComponent<ScriptsAndStates>().Save();
		}
	}
	
	
	
	public virtual void GoToMain () {
		if (securitycheck) {
			check.SetActive(true);
		}
		else {
			Yes();
		}
	}
	
	
	
	public virtual void Yes () {
		if (obj==null) {
			Application.LoadLevel(1);
		}
		else {
			obj.GetComponent<ScriptsAndStates>().Back();
		}
	}
	
	
	
	/// <summary>
	/// Only hides the confirmation; no state changes.
	/// </summary>
	public virtual void No () {
		check.SetActive(false);
	}
	
	
	
	public virtual void Main () {
	}
}
