/*
 * After a two-second wait, opens the Username scene if no username is saved yet, otherwise opens
 * the Menu scene.
 */
using UnityEngine;
using System.Collections;

public class CheckUsername : MonoBehaviour {

	void Awake () 
	{
		StartCoroutine ("WaitTwoSeconds");
	}

	IEnumerator WaitTwoSeconds()
	{
		yield return new WaitForSeconds (2);
		UsernameCheck ();

	}

	void UsernameCheck()
	{
		if (!PlayerPrefs.HasKey ("Username")) 
		{	
		Application.LoadLevel ("Username");
		}

		if (PlayerPrefs.HasKey ("Username")) 
		{
		Application.LoadLevel ("Menu");
		}
	}
}
