/*
 * Sets the saved current score back to zero when its object wakes, so a new count starts.
 */
using UnityEngine;

public class SetCurrentScore : MonoBehaviour {

	void Awake () 
	{
		PlayerPrefs.SetInt ("CurrentScore", 0);
	}

}
