/*
 * Removes the splash object 0.8 seconds after it wakes.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	void Awake()
	{
		StartCoroutine ("DeleteSplash");
	}

	IEnumerator DeleteSplash()
	{
		yield return new WaitForSeconds (0.8f);
		Destroy (this.gameObject);
		
	}
}
