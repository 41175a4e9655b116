/*
 * On start, textures three renderers with the skin whose index PlayerPrefs stores under
 * PLAYERSKIN.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ScriptForDead : MonoBehaviour
{
	public GameObject objForSkin1;
	public GameObject objForSkin2;
	public GameObject objForSkin3;
	public Texture skin0;
	public Texture skin1;
	public Texture skin2;
	public int skinNumber;

	public virtual void Start()
	{
		skinNumber = PlayerPrefs.GetInt("PLAYERSKIN");
		// GetInt returns 0 when no skin is saved, so that case gets skin0; a stored number other
		// than 0, 1 or 2 changes no texture.
		if ((skinNumber == 0 || RuntimeServices.EqualityOperator(skinNumber, null)))
		{
			// Renderer.material hands back a per-renderer instance, so other objects using the
			// same material keep their texture.
			objForSkin1.GetComponent<Renderer>().material.mainTexture = skin0;
			objForSkin2.GetComponent<Renderer>().material.mainTexture = skin0;
			objForSkin3.GetComponent<Renderer>().material.mainTexture = skin0;
		}
		else if ((skinNumber == 1))
		{
			objForSkin1.GetComponent<Renderer>().material.mainTexture = skin1;
			objForSkin2.GetComponent<Renderer>().material.mainTexture = skin1;
			objForSkin3.GetComponent<Renderer>().material.mainTexture = skin1;
		}
		else if ((skinNumber == 2))
		{
			objForSkin1.GetComponent<Renderer>().material.mainTexture = skin2;
			objForSkin2.GetComponent<Renderer>().material.mainTexture = skin2;
			objForSkin3.GetComponent<Renderer>().material.mainTexture = skin2;
		}
	}

	public virtual void Main()
	{
	}
}
