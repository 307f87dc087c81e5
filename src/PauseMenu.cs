/*
 * Pause panel handlers that freeze and restore game time. The ones that leave the game also clear
 * the shared strike count.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public GameObject PM;// Pause Menu 

	public void PauseGame()
	{
		// A time scale of zero halts scaled waits, invoked repeats and physics, so spawning and
		// countdowns stop while paused.
		Time.timeScale = 0.0f;
		PM.gameObject.SetActive(true);

	}

	public void ResumeGame()
	{
		Time.timeScale = 1;
		PM.gameObject.SetActive(false);


	}

	public void RestartGame()
	{
		Survival.Strikes = 0;
		PM.gameObject.SetActive(false);
		Application.LoadLevel (Application.loadedLevel);

	}
	
	public void LoadMenu()
	{
		Survival.Strikes = 0;
		PM.gameObject.SetActive(false);
		Application.LoadLevel ("Menu");
	}

	public void ExitGame()
	{
		Survival.Strikes = 0;
		PM.gameObject.SetActive (false);
		Application.Quit ();
	}

}
