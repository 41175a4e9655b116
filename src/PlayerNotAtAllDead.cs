/*
 * When a collider tagged NotAtAllDead enters this trigger, spawns obj at this object's pose, then
 * removes either this object or its parent, depending on destroyParent.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerNotAtAllDead : MonoBehaviour
{
	public GameObject obj;
	public bool destroyParent;

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.tag == "NotAtAllDead"))
		{
			Instantiate(obj, transform.position, transform.rotation);
			if (destroyParent)
			{
				Destroy(gameObject.transform.parent.gameObject);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
