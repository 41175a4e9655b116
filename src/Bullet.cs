/*
 * Moves a projectile at speed 10 and turns it 90 degrees at tagged deflectors on layer 8, using
 * direction to remember its heading between turns.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {
	public Rigidbody rb;
	public int a;
	public int direction;
	
	
	public virtual void Start () {
		// For a of 1 the bullet moves +x with direction 2; any other a gives direction 1, the -x
		// code.
		rb.velocity =(new Vector3(10*a, 0, 0));
		if (a==1) {
			direction = 2;
		}
		else {
			direction = 1;
		}
	}
	
	
	
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer==8) {
			// Codes: 1 is -x, 2 is +x, 3 is +y, 4 is -y; e.g. direction 1 at LenkerUpLeft turns to
			// -y and becomes 4.
			if (other.tag=="LenkerUpLeft") {
				if (direction==1) {
					rb.velocity =(new Vector3(0, -10, 0));
					direction = 4;
				} else {
					rb.velocity =(new Vector3(10, 0, 0));
					direction = 2;
				}
			}
			else if (other.tag=="LenkerUpRight") {
				if (direction==3) {
					rb.velocity =(new Vector3(-10, 0, 0));
					direction = 1;
				} else {
					rb.velocity =(new Vector3(0, -10, 0));
					direction = 4;
				}
			}
			else if (other.tag=="LenkerDownLeft") {
				if (direction==1) {
					rb.velocity =(new Vector3(0, 10, 0));
					direction = 3;
				} else {
					rb.velocity =(new Vector3(10, 0, 0));
					direction = 2;
				}
			}
			else if (other.tag=="LenkerDownRight") {
				if (direction==2) {
					rb.velocity =(new Vector3(0, 10, 0));
					direction = 3;
				} else {
					rb.velocity =(new Vector3(-10, 0, 0));
					direction = 1;
				}
			}
		}
		else if (other.tag=="Rope") {
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
		else if (other.gameObject.layer==12) {
			gameObject.tag = "Spikes";
			Destroy(gameObject);
		}
		else if (!(other.gameObject.layer==9)) {
			Destroy(gameObject);
			
		}
		
	}
	
	
	
	public virtual void Main () {
	}
}
