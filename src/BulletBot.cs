/*
 * Turns a Player it touches into stonePlayer at that spot; other hits outside layer 10 destroy
 * this object unless dontDelete is set.
 */
using UnityEngine;

[System.Serializable]
public class BulletBot : MonoBehaviour {
	public GameObject stonePlayer;
	public bool dontDelete;
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag=="Player") {
			Instantiate(stonePlayer, other.gameObject.transform.position, transform.rotation);
			Destroy(other.gameObject);
			
		}
		else if (!(other.gameObject.layer==10)&&!dontDelete) {
			Destroy(gameObject);
			
		}
	}
	
	
	
	public virtual void Main () {
	}
}
