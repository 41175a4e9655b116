/*
 * When Brocken or Spikes objects touch it, spawns eisEffect at its own pose and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class EisScript : MonoBehaviour {
	public GameObject eisEffect;
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag=="Brocken"||other.tag=="Spikes") {
			Instantiate(eisEffect, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	
	
	public virtual void Main () {
	}
}
