/*
 * Inverts world gravity whenever a Player, Brocken or Feder collider enters, and toggles Nord. It
 * then updates the texture, the spark effects and the player's MovePlayer.gravityNormal flag to
 * match. Physics.gravity is global, so every magnet and rigidbody shares it, and the gravity field
 * only holds a copy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Magnet : MonoBehaviour {
	
	 public Texture2D texture1;
	public Texture2D texture2;
	public bool Nord;
	public GameObject funken;
	public GameObject funkenGreen;
	public GameObject player;
	public Vector3 gravity;
	
	public virtual IEnumerator  Start (){
		// Requires an object tagged PlayerMain with a MovePlayer component; changeTexture looks it
		// up again each time.
		player = GameObject . FindGameObjectWithTag ( "PlayerMain" );
		gravity = Physics . gravity;
		if (Nord) {
			GetComponent<Renderer>().material.mainTexture = texture1;
			funken.SetActive(true);
			funkenGreen.SetActive(false);
			player.GetComponent<MovePlayer>().gravityNormal=false;
			yield return new WaitForSeconds(0.1f);
			// Negating the global vector turns, for example, (0, -9.81, 0) into (0, 9.81, 0), so a
			// Nord magnet starts the scene with gravity inverted.
			Physics.gravity *= -1;
			gravity = Physics . gravity;
			player.GetComponent<MovePlayer>().gravityNormal=false;
			
		}
		else{
			GetComponent<Renderer>().material.mainTexture = texture2;
			funken.SetActive(false);
			funkenGreen.SetActive(true);
			player.GetComponent<MovePlayer>().gravityNormal=true;
		}
	}
	
	public virtual void  changeTexture (){
		player = GameObject . FindGameObjectWithTag ( "PlayerMain" );
		if (Nord) {
			GetComponent<Renderer>().material.mainTexture = texture1;
			funken.SetActive(true);
			funkenGreen.SetActive(false);
			player.GetComponent<MovePlayer>().gravityNormal=false;
			
		}
		else{
			GetComponent<Renderer>().material.mainTexture = texture2;
			funken.SetActive(false);
			funkenGreen.SetActive(true);
			player.GetComponent<MovePlayer>().gravityNormal=true;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
			// Each entry negates gravity again, so two entries restore the original direction.
			Physics.gravity *= -1;
			gravity = Physics.gravity;
			if(Nord){
				Nord = false;
			}
			else{
				Nord=true;
			}
			// Nord means inverted gravity here, so after the toggle changeTexture sets
			// gravityNormal to the opposite of Nord.
			changeTexture();
		}
	}
}
