/*
 * A clickable human that removes itself after 3.5 seconds. Clicking it first adds a strike to the
 * survival counter and spawns a blood splash.
 */
using UnityEngine;
using System.Collections;

public class Human : MonoBehaviour {

	public GameObject BloodSplash; //Human Script

	void Awake()
	{
		StartCoroutine ("DeleteHuman");
	}

	IEnumerator DeleteHuman()
	{
		yield return new WaitForSeconds (3.5f);
		Destroy (this.gameObject);

	}

	void AddToStrikes()
	{
		Survival.Strikes ++;
	}
	
	void OnMouseDown()
	{
		AddToStrikes ();
		Instantiate (BloodSplash, transform.position, Quaternion.identity);
		Destroy (this.gameObject);
	}

}
