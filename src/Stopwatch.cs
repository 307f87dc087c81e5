/*
 * A clickable pickup that disappears after 3.5 seconds. Clicking it spawns its effect and adds one
 * second to the shared countdown.
 */
using UnityEngine;
using System.Collections;

//The Logic here is Pretty Simple

public class Stopwatch : MonoBehaviour {

	public GameObject StopwatchAfterEffect;

	void Awake()

	{
		StartCoroutine ("DeleteStopwatch");
	}
	IEnumerator DeleteStopwatch()
	{
		yield return new WaitForSeconds (3.5f);
		Destroy (this.gameObject);
		
	}

	void OnMouseDown()
	{
		Instantiate (StopwatchAfterEffect, transform.localPosition, Quaternion.identity);
		Destroy (this.gameObject);
		Timer.AddTime ();

	}

}
