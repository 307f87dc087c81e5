/*
 * A clickable zombie. Clicking it scores a point and spawns a blood splash. If it is left alone
 * for 3 seconds, it adds a strike and is removed half a second later.
 */
using UnityEngine;
using System.Collections;

public class Zombie : MonoBehaviour {

	public GameObject BloodSplash; 

	void Awake()
	{
		StartCoroutine ("DeleteZombie");
	}

	IEnumerator DeleteZombie()
	{
		yield return new WaitForSeconds (3);

		// Strikes is never negative, so this always adds.
		if (Survival.Strikes >= 0) 
		{
			AddToStrikes ();
		}
		
		yield return new WaitForSeconds (0.5f);

		Destroy (this.gameObject);
	}

	void AddToStrikes()
	{
		Survival.Strikes ++;
	}

	void OnMouseDown()
	{
		Instantiate (BloodSplash, transform.position, Quaternion.identity);
		PlayerPrefs.SetInt ("CurrentScore", PlayerPrefs.GetInt ("CurrentScore") + 1);
		Destroy (this.gameObject);
	}
}
