using UnityEngine;

//Just a simple Strikes Counter

public class Survival : MonoBehaviour {

	/// <summary>
	/// Static so Human and Zombie can add strikes without a reference.
	/// </summary>
	public static int Strikes = 0;

 //X GameObjects
	public GameObject X1;
	public GameObject X2;
	public GameObject X3;

	public GameObject GameOverMenuPanel;

	void Awake()
	{
		Strikes = 0;

		X1.SetActive (false);
		X2.SetActive (false);
		X3.SetActive (false);
		GameOverMenuPanel.SetActive (false);
		Time.timeScale = 1.0f;
	}

	void FixedUpdate()
	{
		// Markers are only ever turned on here; Awake hides them for each new run.
		if (Strikes == 1) 
		{
			X1.SetActive(true);
		}

		if (Strikes == 2) 
		{
			X1.SetActive(true);
			X2.SetActive(true);
		}

		// Three or more ends the run, as strikes landing in one step can jump past 3.
		if (Strikes >= 3) 
		{
			X1.SetActive(true);
			X2.SetActive(true);
			X3.SetActive(true);

			Time.timeScale = 0.0f;

			// Reset after game over so the panel is not shown again every step.
			Strikes = 0;
			GameOverMenuPanel.SetActive(true);
				
		}
	}

}
