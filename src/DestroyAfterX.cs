/*
 * Destroys its own GameObject time seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyAfterX : MonoBehaviour {
	
	
	public int time;
	
	public virtual IEnumerator  Start (){
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
}
