/*
 * Button handlers for the game-over panel: each one hides the panel and clears the shared strike
 * count before it restarts the current scene, opens the menu or quits.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour {

	public GameObject GameOverMenuPanel;

	void Awake()
	{
		GameOverMenuPanel.SetActive (false);
	}

	public void RestartGame()
	{
		GameOverMenuPanel.SetActive (false);
		Survival.Strikes = 0;
		Application.LoadLevel (Application.loadedLevel);

	}

	public void LoadMenu()
	{
		GameOverMenuPanel.SetActive (false);
		Survival.Strikes = 0;
		Application.LoadLevel ("Menu");
	}

	public void ExitGame()
	{
		GameOverMenuPanel.SetActive(false);
		Survival.Strikes = 0;
		Application.Quit ();
	}

}
