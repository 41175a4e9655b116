/*
 * Acts as a pressure button for colliders tagged Spikes, Player, Brocken or Feder. Entering plays
 * its sound. While such a collider stays, the button animator gets Anims 1, and the mode decides
 * the rest. With neither activate nor deactivate set, up to two linked animators are pressed too.
 * With deactivate set, up to four objects are hidden. With activate set, they are shown. Leaving
 * undoes the effect and sets Anims back to 0, unless onlyOne keeps the button pressed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KnopfScript : MonoBehaviour {
	
	public Animator anim;
	public Animator animObj;
	public Animator animObj2;
	public bool onlyOne;
	public bool deactivate;
	public GameObject objToDeAct;
	public GameObject objToDeAct2;
	public GameObject objToDeAct3;
	public GameObject objToDeAct4;
	public bool activate;
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
			GetComponent<AudioSource>().Play();
			// Pitch is changed after Play is called; the random range of 0.9 to 1.1 makes repeated
			// presses sound slightly different.
			GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
		}
	}
	
	/// <summary>
	/// Each physics step a collider stays inside starts its own coroutine, so in deactivate mode
	/// several five-second timers can be pending at once.
	/// </summary>
	public virtual IEnumerator  OnTriggerStay ( Collider other  ){
		
		// The first branch whose mode matches ends the coroutine with yield break, so later
		// branches are skipped.
		if (activate == false && deactivate == false) {
			if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
				anim.SetInteger ("Anims", 1);
				if (animObj != null) {
					animObj.SetInteger ("Anims", 1);
				}
				if (animObj2 != null) {
					animObj2.SetInteger ("Anims", 1);
				}
				yield break;
			}
		}
		// Hides the objects for five seconds, but while a collider stays, later calls hide them
		// again at once.
		if (deactivate) {
			if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
				anim.SetInteger ("Anims", 1);
				if(objToDeAct != null){
					objToDeAct.SetActive(false);
				}
				if(objToDeAct2 != null){
					objToDeAct2.SetActive(false);
				}
				if(objToDeAct3 != null){
					objToDeAct3.SetActive(false);
				}
				if(objToDeAct4 != null){
					objToDeAct4.SetActive(false);
				}
				yield return new WaitForSeconds(5);
				if(objToDeAct != null){
					objToDeAct.SetActive(true);
				}
				if(objToDeAct2 != null){
					objToDeAct2.SetActive(true);
				}
				if(objToDeAct3 != null){
					objToDeAct3.SetActive(true);
				}
				if(objToDeAct4 != null){
					objToDeAct4.SetActive(true);
				}
				yield break;
			}
		}
		
		// Reached only when deactivate is false, because the deactivate branch ends with yield
		// break for matching tags.
		if(activate){
			if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
				anim.SetInteger ("Anims", 1);
				if(objToDeAct != null){
					objToDeAct.SetActive(true);
				}
				if(objToDeAct2 != null){
					objToDeAct2.SetActive(true);
				}
				if(objToDeAct3 != null){
					objToDeAct3.SetActive(true);
				}
				if(objToDeAct4 != null){
					objToDeAct4.SetActive(true);
				}
			}
		}
		
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		// With onlyOne set, none of these branches run, so the button and its objects keep their
		// pressed state after the collider leaves.
		if (activate == false && deactivate == false && onlyOne == false) {
			if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
				GetComponent<AudioSource>().Play();
				anim.SetInteger ("Anims", 0);
				if(animObj != null){
					animObj.SetInteger ("Anims", 0);
				}
				if(animObj2 != null){
					animObj2.SetInteger ("Anims", 0);
				}
				return;
			}
		}
		// Shows the objects again as soon as the collider leaves, without waiting for a pending
		// five-second timer.
		if (deactivate && onlyOne == false) {
			if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
				GetComponent<AudioSource>().Play();
				anim.SetInteger ("Anims", 0);
				if(objToDeAct != null){
					objToDeAct.SetActive(true);
				}
				if(objToDeAct2 != null){
					objToDeAct2.SetActive(true);
				}
				if(objToDeAct3 != null){
					objToDeAct3.SetActive(true);
				}
				if(objToDeAct4 != null){
					objToDeAct4.SetActive(true);
				}
				return;
			}
		}
		// Reverses the activate effect on exit, so objects shown while pressed are hidden again.
		if(activate && onlyOne == false){
			if(other.tag=="Spikes" || other.tag=="Player" || other.tag=="Brocken" || other.tag=="Feder"){
				GetComponent<AudioSource>().Play();
				anim.SetInteger ("Anims", 0);
				if(objToDeAct != null){
					objToDeAct.SetActive(false);
				}
				if(objToDeAct2 != null){
					objToDeAct2.SetActive(false);
				}
				if(objToDeAct3 != null){
					objToDeAct3.SetActive(false);
				}
				if(objToDeAct4 != null){
					objToDeAct4.SetActive(false);
				}
			}
		}
		
	}
}
