/*
 * Shows the saved timed highscore, with a leading space, when it wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimedScore : MonoBehaviour {

	public Text ScoreText; //HighScore for timed game
	
	void Awake () 
	{
		ScoreText.text = (" " + PlayerPrefs.GetInt ("TimedScore"));
	}
}
