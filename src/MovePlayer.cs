/*
 * Controls the player by touch. With one finger, a horizontal drag away from a reference point
 * moves the player at a fixed speed. A vertical drag of more than 5 pixels starts a jump, upward
 * or downward depending on gravityNormal. A second finger switches between a playable state and a
 * frozen, red-tinted one, and fires from the active gun side. Triggers handle landing, death on
 * spikes or after 5 seconds in water, and pickups that replace this object with a new prefab,
 * copying gravityNormal, changeAllowed and isAbleToBePlayed into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MovePlayer : MonoBehaviour {
	public GameObject playerObject;
	/// <summary>
	/// vecPos is the current position of touch 0; vecPosFirst is the reference it is compared with,
	/// reset when a touch begins and dragged along behind the finger.
	/// </summary>
	public Vector2 vecPos;
	public Vector2 vecPosFirst;
	public Animator anim;
	public bool movingLeft;
	public bool movingRight;
	public bool isjumping;
	public GameObject objDead;
	public GameObject objDeadSpanwer;
	public bool gravityNormal;
	public GameObject newPlayer;
	public GameObject newSuperPlayer;
	public GameObject gunObjLeft;
	public GameObject gunObjRight;
	public GameObject SpanwergunObjLeft;
	public GameObject SpawnergunObjRight;
	public Vector2 verOldClick;
	public GameObject bulletLeft;
	public GameObject bulletRight;
	public bool hasGun;
	public AudioClip clipRun;
	public AudioClip clipJump;
	public AudioClip clipJumpLand;
	public AudioClip clipFeder;
	public AudioClip clipChanged;
	public AudioClip clipWaterContact;
	public GameObject objForSkin1;
	public GameObject objForSkin2;
	public GameObject objForSkin3;
	public Texture skin0;
	public Texture skin1;
	public Texture skin2;
	public int skinNumber;
	private AudioSource audioFeder;
	private AudioSource audioJump;
	private AudioSource audioRun;
	private AudioSource audioJumpLand;
	private AudioSource audioChanged;
	private AudioSource audioWaterContact;
	public bool ableToShootNow;
	/// <summary>
	/// Set by any collision enter and cleared by any collision exit; it only gates the run sound.
	/// </summary>
	public bool IsGrounded;
	public bool isAbleToBePlayed;
	public bool changeAllowed;
	/// <summary>
	/// Blocks a new Jump for 0.6 s after one starts, unless allowExtraForce is set.
	/// </summary>
	public bool letJumpAgain;
	public Color colorStart;
	public Color colorEnd;
	public float duration = 1.0f;
	public Renderer rend3;
	public Renderer rend1;
	public Renderer rend2;
	/// <summary>
	/// Set when entering Water and cleared when leaving it; the death check reads it 5 seconds
	/// after entry.
	/// </summary>
	public bool allowedToDieInWater;
	public GameObject theCamera;
	public bool allowExtraForce;

	public virtual void Awake() {
		ableToShootNow = true;
		// The sources are added in Awake so they exist before Start or any trigger plays them.
		audioFeder = AddAudio(clipFeder, false, false, 0.65f);
		audioRun = AddAudio(clipRun, false, false, 1);
		audioJump = AddAudio(clipJump, false, false, 0.65f);
		audioJumpLand = AddAudio(clipJumpLand, false, false, 1);
		audioChanged = AddAudio(clipChanged, false, false, 0.3f);
		audioWaterContact = AddAudio(clipWaterContact, false, false, 0.6f);
	}

	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}

	public virtual IEnumerator Start() {
		letJumpAgain = true;
		allowExtraForce = false;
		colorStart = Color.white;
		colorEnd = Color.red;
		// PLAYERSKIN 0, 1 or 2 sets the texture on all three renderers; any other value leaves the
		// prefab textures.
		skinNumber = PlayerPrefs.GetInt("PLAYERSKIN");
		if (skinNumber == 0) {
			objForSkin1.GetComponent<Renderer>().material.mainTexture = skin0;
			objForSkin2.GetComponent<Renderer>().material.mainTexture = skin0;
			objForSkin3.GetComponent<Renderer>().material.mainTexture = skin0;
		} else if (skinNumber == 1) {
			objForSkin1.GetComponent<Renderer>().material.mainTexture = skin1;
			objForSkin2.GetComponent<Renderer>().material.mainTexture = skin1;
			objForSkin3.GetComponent<Renderer>().material.mainTexture = skin1;
		} else if (skinNumber == 2) {
			objForSkin1.GetComponent<Renderer>().material.mainTexture = skin2;
			objForSkin2.GetComponent<Renderer>().material.mainTexture = skin2;
			objForSkin3.GetComponent<Renderer>().material.mainTexture = skin2;
		}
		verOldClick = new Vector2(-1, -1);
		// A player without a gun always starts with normal gravity. A gun player keeps the value
		// copied in by the pickup code, which runs before this Start.
		if (!hasGun) gravityNormal = true;
		isjumping = false;
		anim = playerObject.GetComponent<Animator>();
		anim.SetInteger("Anims", 0);
		rend1 = objForSkin1.GetComponent<Renderer>();
		rend2 = objForSkin2.GetComponent<Renderer>();
		rend3 = objForSkin3.GetComponent<Renderer>();
		// A player created in the frozen state is tinted colorEnd at once.
		if (!isAbleToBePlayed) {
			rend1.material.color = colorEnd;
			rend2.material.color = colorEnd;
			rend3.material.color = colorEnd;
		}
		// The camera is found 0.5 s later, and until then the null checks in Jump and Jump2 skip
		// the camera animations.
		yield return new WaitForSeconds(0.5f);
		theCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void Update() {
		if (isAbleToBePlayed) {
			// A second finger touching down toggles the playable state when changeAllowed is set
			// and, if a gun exists, spawns the bullet for whichever gun side is active.
			if (Input.touchCount > 1) if (Input.GetTouch(1).phase == TouchPhase.Began) {
				if (changeAllowed) StartCoroutine(ChangePlayerStatus());
				if (gunObjLeft != null && ableToShootNow) if (gunObjLeft.active) {
					ableToShootNow = false;
					UnityEngine.Object.Instantiate(bulletLeft, SpanwergunObjLeft.transform.position, transform.rotation);
					ableToShootNow = true;
				} else {
					ableToShootNow = false;
					UnityEngine.Object.Instantiate(bulletRight, SpawnergunObjRight.transform.position, transform.rotation);
					ableToShootNow = true;
				}
			}
			// Zero touches or two or more stop movement and set the idle animation.
			if (Input.touchCount != 1) {
				anim.SetInteger("Anims", 0);
				movingLeft = false;
				movingRight = false;
				verOldClick = vecPosFirst;
			}
			// A new touch resets the reference to the touch point.
			if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Began) vecPosFirst = Input.GetTouch(0).position;
			if (Input.touchCount == 1) {
				vecPos = Input.GetTouch(0).position;
				// Movement is 2.4 units per second, and the reference is kept 3 pixels behind the
				// finger. With the finger at 100 the reference becomes 97, so holding still keeps
				// moving right, and moving to 96 switches to left with a reference of 99.
				if (vecPos.x > vecPosFirst.x) {
					if (!audioRun.isPlaying && !isjumping && IsGrounded) {
						audioRun.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
						audioRun.Play();
					}
					float newX = playerObject.transform.position.x + 2.4f * Time.deltaTime;
					Vector3 playerPos = playerObject.transform.position;
					playerPos.x = newX;
					playerObject.transform.position = playerPos;
					vecPosFirst.x = vecPos.x - 3;
					// The animation and gun side change only when the direction switches, not
					// every frame.
					if (!movingRight) {
						movingLeft = false;
						movingRight = true;
						anim.SetInteger("Anims", 1);
						if (gunObjLeft != null) {
							gunObjLeft.SetActive(false);
							gunObjRight.SetActive(true);
						}
					}
				} else if (vecPos.x < vecPosFirst.x) {
					if (!audioRun.isPlaying && !isjumping && IsGrounded) {
						audioRun.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
						audioRun.Play();
					}
					float newX = playerObject.transform.position.x - 2.4f * Time.deltaTime;
					Vector3 playerPos = playerObject.transform.position;
					playerPos.x = newX;
					playerObject.transform.position = playerPos;
					vecPosFirst.x = vecPos.x + 3;
					if (!movingLeft) {
						movingLeft = true;
						movingRight = false;
						anim.SetInteger("Anims", 3);
						if (gunObjLeft != null) {
							gunObjLeft.SetActive(true);
							gunObjRight.SetActive(false);
						}
					}
				}
				// A jump starts when the finger is more than 5 pixels above the reference, or
				// below it for inverted gravity. Each jump resets the reference y, so the next
				// jump needs a fresh 5-pixel swipe.
				if (gravityNormal && !isjumping && vecPos.y > vecPosFirst.y + 5) StartCoroutine(Jump()); else if (!gravityNormal && !isjumping && vecPos.y < vecPosFirst.y - 5) StartCoroutine(Jump2());
			}
		} else if (!isAbleToBePlayed) {
			// While frozen, only the second-finger toggle works; lifting the single finger copies
			// the reference into verOldClick.
			if (Input.touchCount > 1) if (Input.GetTouch(1).phase == TouchPhase.Began) if (changeAllowed) StartCoroutine(ChangePlayerStatus());
			if (Input.touchCount == 1) if (Input.GetTouch(0).phase == TouchPhase.Ended) verOldClick = vecPosFirst;
		}
	}

	public virtual IEnumerator Jump() {
		// A Feder contact within the last 2 s lets a jump through during the 0.6 s lockout. The
		// jump adds 400 units of upward force, and isjumping stays true until a landing trigger
		// clears it.
		if (letJumpAgain || allowExtraForce) {
			letJumpAgain = false;
			if (movingRight && theCamera != null) theCamera.GetComponent<Animation>().Play("CamJumpRight"); else if (theCamera != null && movingLeft) theCamera.GetComponent<Animation>().Play("CamJumpLeft"); else if (theCamera != null) theCamera.GetComponent<Animation>().Play("CamAnimGerade");
			if (!audioJump.isPlaying) {
				audioJump.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
				audioJump.Play();
			}
			vecPosFirst.y = vecPos.y;
			playerObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 400);
			isjumping = true;
			anim.SetInteger("Anims", 2);
			yield return new WaitForSeconds(0.6f);
			movingLeft = false;
			movingRight = false;
			letJumpAgain = true;
		}
	}

	/// <summary>
	/// Mirrors Jump with a downward force for inverted gravity; it is limited only by the isjumping
	/// check in Update.
	/// </summary>
	public virtual IEnumerator Jump2() {
		if (movingRight && theCamera != null) theCamera.GetComponent<Animation>().Play("CamJumpRight"); else if (theCamera != null && movingLeft) theCamera.GetComponent<Animation>().Play("CamJumpLeft"); else if (theCamera != null) theCamera.GetComponent<Animation>().Play("CamAnimGerade");
		if (!audioJump.isPlaying) {
			audioJump.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			audioJump.Play();
		}
		vecPosFirst.y = vecPos.y;
		playerObject.GetComponent<Rigidbody>().AddForce(Vector3.down * 400);
		isjumping = true;
		anim.SetInteger("Anims", 2);
		yield return new WaitForSeconds(0.6f);
		movingLeft = false;
		movingRight = false;
	}

	public virtual IEnumerator OnTriggerEnter(Collider other) {
		// Touching Boden, Springbar or Player during a jump ends the jump and returns; when not
		// jumping, these tags match none of the checks below.
		if (other.tag == "Boden" || other.tag == "Springbar" || other.gameObject.tag == "Player") if (isjumping) {
			vecPosFirst.y = vecPos.y;
			isjumping = false;
			audioJumpLand.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			audioJumpLand.Play();
			if (!movingLeft && !movingRight) anim.SetInteger("Anims", 0);
			yield break;
		}
		if (other.tag == "Spikes") {
			UnityEngine.Object.Instantiate(objDead, objDeadSpanwer.transform.position, transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		} else if (other.tag == "Gun") {
			UnityEngine.Object.Destroy(other.gameObject);
			// The new prefab gets its state copied before its Start runs, and then this object is
			// destroyed.
			GameObject objNewCreated = (GameObject)UnityEngine.Object.Instantiate(newPlayer, gameObject.transform.position, Quaternion.identity);
			objNewCreated.GetComponent<MovePlayer>().gravityNormal = gravityNormal;
			objNewCreated.GetComponent<MovePlayer>().changeAllowed = changeAllowed;
			objNewCreated.GetComponent<MovePlayer>().isAbleToBePlayed = isAbleToBePlayed;
			UnityEngine.Object.Destroy(gameObject);
		} else if (other.tag == "Feder" && !audioFeder.isPlaying) {
			audioFeder.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			audioFeder.Play();
			// allowExtraForce stays on for 2 s after the Feder contact.
			allowExtraForce = true;
			yield return new WaitForSeconds(2);
			allowExtraForce = false;
		} else if (other.tag == "PowerGiver") {
			UnityEngine.Object.Destroy(other.gameObject);
			GameObject objNewCreated = (GameObject)UnityEngine.Object.Instantiate(newSuperPlayer, gameObject.transform.position, Quaternion.identity);
			objNewCreated.GetComponent<MovePlayer>().gravityNormal = gravityNormal;
			objNewCreated.GetComponent<MovePlayer>().changeAllowed = changeAllowed;
			objNewCreated.GetComponent<MovePlayer>().isAbleToBePlayed = isAbleToBePlayed;
			UnityEngine.Object.Destroy(gameObject);
		} else if (other.tag == "Water") {
			if (!audioWaterContact.isPlaying && gameObject != null) {
				audioWaterContact.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
				audioWaterContact.Play();
			}
			allowedToDieInWater = true;
			// The player dies only if no Water exit has cleared the flag within the 5 seconds.
			yield return new WaitForSeconds(5);
			if (allowedToDieInWater && other.GetComponent<Collider>() != null) {
				UnityEngine.Object.Instantiate(objDead, objDeadSpanwer.transform.position, transform.rotation);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Replays the contact sounds, and leaving Water cancels a pending water death.
	/// </summary>
	public virtual void OnTriggerExit(Collider other) {
		if (other.tag == "Feder") {
			if (!audioFeder.isPlaying) {
				audioFeder.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
				audioFeder.Play();
			}
		} else if (other.tag == "Water") {
			if (!audioWaterContact.isPlaying) {
				audioWaterContact.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
				audioWaterContact.Play();
			}
			allowedToDieInWater = false;
		}
	}

	/// <summary>
	/// changeAllowed gives a 1 s cooldown; the frozen state is tinted colorEnd and the playable
	/// state colorStart.
	/// </summary>
	public virtual IEnumerator ChangePlayerStatus() {
		changeAllowed = false;
		audioChanged.Play();
		if (isAbleToBePlayed) {
			isAbleToBePlayed = false;
			if (rend1 != null) {
				rend1.material.color = colorEnd;
				rend2.material.color = colorEnd;
				rend3.material.color = colorEnd;
			}
		} else {
			isAbleToBePlayed = true;
			rend1.material.color = colorStart;
			rend2.material.color = colorStart;
			rend3.material.color = colorStart;
		}
		yield return new WaitForSeconds(1);
		changeAllowed = true;
	}

	public virtual void OnCollisionEnter(Collision other) {
		IsGrounded = true;
	}

	public virtual void OnCollisionExit(Collision other) {
		IsGrounded = false;
	}

	public virtual void Main() {}
}
