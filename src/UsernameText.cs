using UnityEngine;
using UnityEngine.UI;

public class UsernameText : MonoBehaviour {

	public Text UIText; //Username Printer Script

	void Start () 
	{
		//Add a space either side of the username
		UIText.text = " " +  PlayerPrefs.GetString ("Username") + " ";
	}
}
