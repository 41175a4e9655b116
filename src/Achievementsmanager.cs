/*
 * Shows earned achievements: on Start it reads six PlayerPrefs flags and activates the matching
 * unlock object for each flag equal to 1.
 */
using UnityEngine;

[System.Serializable]
public class Achievementsmanager : MonoBehaviour {
	public GameObject unlock1;
	public GameObject unlock2;     
	public GameObject unlock3;
	public GameObject unlock4;
	public GameObject unlock5;
	public GameObject unlock6;
	
	
	
	public virtual void Start () {
		// GetInt yields 0 for a key never saved, so an unearned achievement leaves its object as
		// the scene set it.
		if (PlayerPrefs.GetInt("TutorialAchievment")==1) {
			unlock3.SetActive(true);
			
		}
		if (PlayerPrefs.GetInt("GamePassedAchievment")==1) {
			unlock6.SetActive(true);
			
		}
		
		
		if (PlayerPrefs.GetInt("DoingWellAchievment")==1) {
			unlock5.SetActive(true);
			
		}
		if (PlayerPrefs.GetInt("RestartedMultipleTimesAchievment")==1) {
			unlock4.SetActive(true);
			
		}
		if (PlayerPrefs.GetInt("KilledYourselfAchievment")==1) {
			unlock2.SetActive(true);
			
		}
		if (PlayerPrefs.GetInt("GameStartedAchievment")==1) {
			unlock1.SetActive(true);
			
		}	
	}
	
	
	
	public virtual void Main () {
	}
}
