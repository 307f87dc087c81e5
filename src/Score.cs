using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public Text ScoreText; //This is the Current Score Script
	//Unlike the others we won't be resetting it, we do that from another script
	
	void FixedUpdate () 
	{
		ScoreText.text = "Score - " + (PlayerPrefs.GetInt ("CurrentScore"));
	}
}
