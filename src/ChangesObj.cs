/*
 * Trigger switch for objects tagged Spikes, Player, Brocken or Feder: entry swaps objToChange for
 * newObj and plays a sound, staying holds animator state 1, exit sets 0 and plays again.
 */
using UnityEngine;

[System.Serializable]
public class ChangesObj : MonoBehaviour {
	public Animator anim;
	
	public GameObject objToChange;
	public GameObject newObj;
	
	public bool didIt;
	
	
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag=="Spikes"||other.tag=="Player"||other.tag=="Brocken"||other.tag=="Feder") {
			// didIt limits the swap to once, and a destroyed objToChange compares equal to null,
			// blocking later entries.
			if (!(objToChange==null)&&!didIt) {
				didIt = true;
				Instantiate(newObj, objToChange.transform.position, transform.rotation);
				Destroy(objToChange);
				GetComponent<AudioSource>().Play();
				GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
			}
		}
		
	}
	
	
	
	public virtual void OnTriggerStay (Collider other) {
		if (other.tag=="Spikes"||other.tag=="Player"||other.tag=="Brocken"||other.tag=="Feder") {
			anim.SetInteger("Anims", 1);
		}
	}
	
	
	
	public virtual void OnTriggerExit (Collider other) {
		if (other.tag=="Spikes"||other.tag=="Player"||other.tag=="Brocken"||other.tag=="Feder") {
			GetComponent<AudioSource>().Play();
			anim.SetInteger("Anims", 0);
		}
	}
	
	
	
	public virtual void Main () {
	}
}
