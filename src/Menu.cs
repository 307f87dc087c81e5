/*
 * Button handlers that load each scene by its exact name, or quit. Each string has to match a
 * scene name exactly.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	//Master Menu
	public void LoadMenu()
	{
		Application.LoadLevel ("Menu");
	}

	public void LoadTimed()
	{
		Application.LoadLevel ("Timed");
	}

	public void LoadSurvival()
	{
		Application.LoadLevel ("Survival");
	}

	public void LoadExtras()
	{
		Application.LoadLevel ("Extras");
	}

	public void LoadHowToPlay()
	{
		Application.LoadLevel ("How To Play");
	}

	public void ExitGame()
	{
		Application.Quit ();
	}


}
