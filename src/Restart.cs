/*
 * Reloads the scene when the Player enters this trigger, destroying anything else that enters, and
 * resets gravity to standard downward on start and before reload.
 */
using System;
using UnityEngine;

[Serializable]
public class Restart : MonoBehaviour
{
	public Vector3 gravity;
	public int timesRestartedGame;
	public bool isTut = false;

	public virtual void Start()
	{
		Physics.gravity = new Vector3(0f, -9.81f, 0f);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.tag == "Player"))
		{
			restartNow();
		}
		else
		{
			Destroy(other.gameObject);
		}
	}

	public virtual void restartNow()
	{
		if (!isTut)
		{
			isTut = true;
			// GetInt returns 0 for a missing key, so the first restart stores 1.
			timesRestartedGame = PlayerPrefs.GetInt("TIMESRESTARTED") + 1;
			PlayerPrefs.SetInt("TIMESRESTARTED", timesRestartedGame);
		}
		Physics.gravity = new Vector3(0f, -9.81f, 0f);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void Main()
	{
	}
}
