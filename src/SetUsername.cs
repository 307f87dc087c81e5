/*
 * Saves the entered text as the username and opens the menu, but only when the text has at least
 * two characters.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUsername : MonoBehaviour {

	public Text UsernameText; //Username Setter Script

	private string Username;

	public void SetUsernameAndGoToMenu()
	{
		if (UsernameText.text.Length >= 2)
		{
					Username = UsernameText.text;
					PlayerPrefs.SetString ("Username", Username);
					Application.LoadLevel ("Menu");
		}
	}
}
