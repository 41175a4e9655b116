/*
 * Every 3.5 seconds, starting 3.5 seconds after Start, spawns a copy of bazookaObj at spawnPoint's
 * position and rotation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BazookaBot : MonoBehaviour {

	public GameObject bazookaObj;
	public GameObject spawnPoint;

	public virtual IEnumerator Start () {
	while(true){
	yield return new WaitForSeconds (3.5f);
	Instantiate(bazookaObj,spawnPoint.transform.position, spawnPoint.transform.rotation);
	}
	}
}
