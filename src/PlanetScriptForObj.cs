/*
 * Each physics step, hands this object's transform to a PlanetGravity attracter that pulls it
 * toward the planet.
 */
using System;
using UnityEngine;

[Serializable]
public class PlanetScriptForObj : MonoBehaviour
{
	public PlanetGravity attracter;
	public Rigidbody myRigidybody;
	public Transform myTransform;

	public virtual void Start()
	{
		myRigidybody = GetComponent<Rigidbody>();
		myRigidybody.constraints = RigidbodyConstraints.FreezeRotation;
		// World gravity is off so only the planet's pull acts.
		myRigidybody.useGravity = false;
		myTransform = transform;
	}

	public virtual void FixedUpdate()
	{
		attracter.attract(myTransform);
	}

	public virtual void Main()
	{
	}
}
