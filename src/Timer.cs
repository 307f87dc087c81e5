/*
 * Counts a displayed whole number down once a second and ends the game at zero. The label is kept
 * in a static field so that pickups can add time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour 
{

	public static Text Countdown;
	
	public Text CountdownText;
	
	public GameObject GameOver;
	
	void Awake () 
	{
		Countdown = CountdownText;
		Time.timeScale = 1.0f;

		InvokeRepeating ("ReduceTime", 1f, 1f); //Count down once a second
	}
	
	void ReduceTime () 
	{
		// The check runs before decrementing, so a label of 1 becomes 0, freezes time and shows
		// the game-over object.
		if (Countdown.text == "1")
		{
		Time.timeScale = 0.0f;
		Countdown.text = "0";
		GameOver.SetActive (true); 
		return;
		}
		Countdown.text = ((int.Parse(Countdown.text) - 1).ToString());
	}

	public static void AddTime()
	{
		Countdown.text = ((int.Parse (Countdown.text) + 1).ToString ());
	}
}
