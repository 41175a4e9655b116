/*
 * Moves a PlayerMain collider entering one portal onto its partner, then disables the partner for
 * 0.4 seconds so the arrival can't trigger an immediate return.
 */
using System;
using UnityEngine;

[Serializable]
public class Portal : MonoBehaviour
{
	public bool isPortalA;
	public GameObject PortalA;
	public GameObject PortalB;

	/// <summary>
	/// Unity runs an IEnumerator trigger handler as a coroutine.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
	{
		if ((other.tag == "PlayerMain"))
		{
			if (isPortalA)
			{
				other.gameObject.transform.position = PortalB.transform.position;
				PortalB.SetActive(false);
				yield return new WaitForSeconds(0.400f);
				PortalB.SetActive(true);
			}
			else
			{
				other.gameObject.transform.position = PortalA.transform.position;
				PortalA.SetActive(false);
				yield return new WaitForSeconds(0.400f);
				PortalA.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
