/*
 * On wake, compares the current score with the saved best for the chosen mode. If it is higher,
 * saves it as the new best and shows the highscore text.
 */
using UnityEngine;

public class SetHighscores : MonoBehaviour {

	public GameObject NewHighScoreText;
	public bool OnSurvivalGame; // Highscore Setters 
	public bool OnTimedGame;

	void Awake () 
	{
		// The check is strict, so an equal score is not a new highscore.
		if (OnSurvivalGame && (PlayerPrefs.GetInt ("CurrentScore") > PlayerPrefs.GetInt ("SurvivalScore")))
		{
			NewHighScoreText.SetActive(true);
			PlayerPrefs.SetInt("SurvivalScore", PlayerPrefs.GetInt("CurrentScore"));

		}

		if (OnTimedGame && (PlayerPrefs.GetInt ("CurrentScore") > PlayerPrefs.GetInt ("TimedScore")))
		{
			NewHighScoreText.SetActive(true);
			PlayerPrefs.SetInt("TimedScore", PlayerPrefs.GetInt("CurrentScore"));
		}


	}
}
