/*
 * A Spikes-tagged contact replaces this object with objDead at the same position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class GirlScript : MonoBehaviour {
	public GameObject objDead;
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag=="Spikes") {
			Instantiate(objDead, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	
	
	public virtual void Main () {
	}
}
