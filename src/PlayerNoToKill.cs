/*
 * When a collider tagged Player enters this trigger, spawns objDead at this object's pose and
 * removes this object.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerNoToKill : MonoBehaviour
{
	public GameObject objDead;

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.tag == "Player"))
		{
			Instantiate(objDead, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
