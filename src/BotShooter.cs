/*
 * Fires copies of the projectile rigidbody forward from this object, pausing a random 0.1 to 2
 * seconds between shots.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotShooter : MonoBehaviour {
	
	public Rigidbody projectile;
	
	public virtual IEnumerator  Start (){
		while(true){
			Rigidbody clone = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
			// TransformDirection turns local forward into world space, so shots follow the
			// object's facing at speed 10.
			clone.velocity = transform.TransformDirection (   Vector3.forward * 10);
			yield return new WaitForSeconds (Random.Range(0.1f, 2f));
		}
	}
}
