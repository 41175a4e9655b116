/*
 * Replaces colliders entering this trigger with obj after one second, and colliders leaving it at
 * once.
 */
using System.Collections;
using UnityEngine;

public class SuperPlayer : MonoBehaviour {
	public GameObject obj;
	IEnumerator OnTriggerEnter (Collider other) {
		GameObject enteringObj = other.gameObject;
		yield return new WaitForSeconds(1);
		// An object that leaves within that second is already destroyed by OnTriggerExit, so it is
		// skipped here.
		if (enteringObj != null) {
		    Instantiate (obj, other.gameObject.transform.position, other.gameObject.transform.rotation);
		    Destroy(enteringObj);
		}
	}
	void OnTriggerExit (Collider other) {
		Instantiate (obj, other.gameObject.transform.position, other.gameObject.transform.rotation);
		Destroy (other.gameObject);
	}
}
