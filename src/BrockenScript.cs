/*
 * Shows obj only while zahl is 2. Normally zahl goes from 0 to 1 while a Brocken collider stays
 * inside, then to 2 when a Boden collider enters. With onlyBoden set, entering Boden alone sets 2
 * and Feder resets to 0. Leaving the relevant collider resets zahl one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BrockenScript : MonoBehaviour {
	
	public GameObject obj;
	public int zahl=0;
	public bool active;
	public bool onlyBoden;
	
	public virtual void  Start (){
		active=false;
	}
	
	public virtual IEnumerator  OnTriggerExit ( Collider other  ){
		if(other.tag=="Brocken" && onlyBoden==false){
			yield return new WaitForSeconds(1);
			zahl=0;
		}
		else if(other.tag=="Boden" && onlyBoden){
			yield return new WaitForSeconds(1);
			zahl=0;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag=="Boden" && zahl==1 && onlyBoden==false){
			zahl=2;
		}
		else if(other.tag=="Boden" && onlyBoden){
			zahl=2;
		}
		else if(other.tag=="Feder" && onlyBoden){
			zahl=0;
		}
	}
	
	public virtual void  OnTriggerStay ( Collider other  ){
		
		if(other.tag=="Brocken" && zahl==0 && onlyBoden == false){
			zahl=1;
		}
	}
	
	public virtual void  Update (){
		// The active flag limits SetActive to changes of state instead of calling it every frame.
		if(zahl!=2 && active && obj.active){
			obj.SetActive(false);
			active = false;
		}
		else if(zahl==2 && active==false){
			obj.SetActive(true);
			active=true;
		}
	}
}
