/*
 * Spawns a copy of obj at this transform once at start, then forever after random 5–9 second
 * waits.
 */
using System.Collections;
using UnityEngine;

public class SpawnBluePlayer : MonoBehaviour {
	public GameObject obj;
	public float a;
	IEnumerator Start () {
		while (true) {
		a = Random.Range(5f, 9f);
		Instantiate (obj, transform.position, transform.rotation);
        yield return new WaitForSeconds(a);
		}
	}
}
