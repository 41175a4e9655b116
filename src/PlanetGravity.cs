using System;
using UnityEngine;

[Serializable]
public class PlanetGravity : MonoBehaviour
{
	public float gravity = -9.81f;

	public virtual void attract(Transform body)
	{
		var dir = (body.position - transform.position).normalized;
		var bodyUp = body.up;
		// A negative gravity turns the outward direction into a pull toward the planet's center.
		body.GetComponent<Rigidbody>().AddForce(dir * gravity);
		var rot = Quaternion.FromToRotation(bodyUp, dir) * body.rotation;
		// Slerp factor is 50 * deltaTime, so any physics step of 0.02 s or longer snaps fully
		// upright instead of easing.
		body.rotation = Quaternion.Slerp(body.rotation, rot, 50 * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
