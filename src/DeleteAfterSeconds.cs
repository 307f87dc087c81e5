/*
 * Destroys its own GameObject a set number of seconds after it wakes.
 */
using UnityEngine;
using System.Collections;

public class DeleteAfterSeconds : MonoBehaviour {

	public int SecondsToDeleteAfter;// Object Deleter

	void Awake () 
	{
		StartCoroutine ("DeleteItem");
	}

	IEnumerator DeleteItem()
	{
		// The delay is in whole seconds only, because the field is an int.
		yield return new WaitForSeconds (SecondsToDeleteAfter);
		Destroy (this.gameObject);

	}
}
