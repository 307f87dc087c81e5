/*
 * Shows the saved survival highscore, with a leading space, when it wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalScore : MonoBehaviour {

	public Text ScoreText; //Survival HighScore Stuff

	void Awake () 
	{
		ScoreText.text = (" " + PlayerPrefs.GetInt ("SurvivalScore"));
	}
}
