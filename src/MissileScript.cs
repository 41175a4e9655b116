/*
 * Drives a homing projectile. On Start it picks the nearest object tagged IsMissileTarget. Each
 * physics step then sets its velocity along its forward axis and turns it toward the target by at
 * most turn degrees. If the target or rigidbody is gone it explodes, and a collision spawns
 * effects and removes it after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MissileScript : MonoBehaviour {
	public float missileVelocity = 100f;
	public float turn = 20f;
	public Rigidbody homingMissile;
	public GameObject missileMod;
	public ParticleSystem SmokePrefab;
	public GameObject explosionEffect;
	public GameObject spikesObj;
	private Transform target;

	public virtual void Start() {
		FireMissile();
	}

	public virtual void FixedUpdate() {
		// A destroyed target compares equal to null, so losing the target, or finding none, makes
		// the missile explode on the next physics step.
		if (target == null || homingMissile == null) {
			UnityEngine.Object.Instantiate(explosionEffect, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		} else {
			homingMissile.velocity = transform.forward * missileVelocity;
			Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
			// RotateTowards caps each step at turn degrees; with turn 20, a target 90 degrees off
			// needs five steps to be faced.
			homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation, targetRotation, turn));
		}
	}

	public virtual void FireMissile() {
		// Squared distances keep the same order without square roots; only a strictly smaller
		// value replaces the pick, so the first of equal candidates wins.
		float distance = float.PositiveInfinity;
		GameObject[] missileTargets = GameObject.FindGameObjectsWithTag("IsMissileTarget");
		for (int i = 0; i < missileTargets.Length; i++) {
			float thisDist = (missileTargets[i].transform.position - transform.position).sqrMagnitude;
			if (thisDist < distance) {
				distance = thisDist;
				target = missileTargets[i].transform;
			}
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision theCollision) {
		// A layer 11 hit spawns spikesObj at the hit object and destroys that object, and any
		// other hit not tagged IgnoreBazooka only explodes. Both branches stop the smoke and
		// remove the model at once, and the root follows 5 seconds later.
		if (theCollision.gameObject.layer == 11) {
			UnityEngine.Object.Instantiate(spikesObj, theCollision.transform.position, transform.rotation);
			UnityEngine.Object.Instantiate(explosionEffect, transform.position, transform.rotation);
			SmokePrefab.emissionRate = 0;
			UnityEngine.Object.Destroy(missileMod.gameObject);
			UnityEngine.Object.Destroy(theCollision.gameObject);
			yield return new WaitForSeconds(5);
			UnityEngine.Object.Destroy(gameObject);
		} else if (theCollision.gameObject.tag != "IgnoreBazooka") {
			UnityEngine.Object.Instantiate(explosionEffect, transform.position, transform.rotation);
			SmokePrefab.emissionRate = 0;
			UnityEngine.Object.Destroy(missileMod.gameObject);
			yield return new WaitForSeconds(5);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main() {}
}
