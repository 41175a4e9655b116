/*
 * Menu actions loading scenes by index; SkipLevelNow spends one stored skip to load the level
 * after PLAYERLEVEL.
 */
using UnityEngine;

[System.Serializable]
public class GameExtras : MonoBehaviour {
	public int skips;
	
	public GameObject obj;
	
	public virtual void Start () {
		skips = PlayerPrefs.GetInt("SKIPS");
	}
	
	
	
	public virtual void AchievementsLocation () {
		Application.LoadLevel(166);
	}
	
	
	
	public virtual void SkipLevelNow () {
		// Counts outside 1 to 151 show obj; e.g. 3 skips at level 10 leaves 2 and loads 11.
		if (PlayerPrefs.GetInt("SKIPS")>0 && PlayerPrefs.GetInt("SKIPS")<152) {
			PlayerPrefs.SetInt("SKIPS", PlayerPrefs.GetInt("SKIPS")-1);
			Application.LoadLevel(PlayerPrefs.GetInt("PLAYERLEVEL")+1);
		}
		else {
			obj.SetActive(true);
		}
	}
	
	
	
	public virtual void ReadAbout () {
		Application.LoadLevel(167);
	}
	
	
	
	public virtual void Main () {
	}
}
