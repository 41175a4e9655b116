using UnityEngine;

[System.Serializable]
public class FadeNewLevel : MonoBehaviour {
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;
	
	/// <summary>
	/// Very low GUI depth draws the overlay on top of other GUI.
	/// </summary>
	public int drawDepth = -1000;
	
	// The alpha value is the ultimate opacity for the texture
	public float alpha = 1f;
	
	public int fadeDir = -1;
	
	
	public virtual void OnGUI () {
		// Alpha starts at 1 and falls at 0.8 per second, so a full fade-in takes 1.25 s. OnGUI runs for
		// several events a frame, so alpha moves on the Repaint alone.
		if (Event.current.type == EventType.Repaint) {
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
		}
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	
	
	/// <summary>
	/// Returns the length of a full fade so a caller can wait it out.
	/// </summary>
	public virtual float BeginFade (int direction) {
		fadeDir = direction;
		return 1f / fadeSpeed;
	}
	
	
	
	public virtual void OnLevelWasLoaded () {
		BeginFade(-1);
	}
	
	
	
	public virtual void Main () {
	}
}
