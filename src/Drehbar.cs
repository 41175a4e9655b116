/*
 * Tags the object Spikes while angular speed exceeds 5 and reverts Spikes to Brocken below 5;
 * exactly 5 keeps the tag.
 */
using UnityEngine;

[System.Serializable]
public class Drehbar : MonoBehaviour {
	public float velocity;
	
	
	public virtual void Update () {
		velocity = GetComponent<Rigidbody>().angularVelocity.magnitude;
		if (velocity>5) {
			gameObject.tag = "Spikes";
		}
		else if (velocity<5) {
			if (gameObject.tag=="Spikes") {
				gameObject.tag = "Brocken";
			}
		}
	}
	
	
	
	public virtual void Main () {
	}
}
