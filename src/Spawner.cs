/*
 * Timed-mode spawner. Every 4.5 seconds it rerolls one value for each of five fixed columns. Every
 * 5 seconds it throws a random zombie prefab upward from each column whose value allows it.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public GameObject[] ZombieSprites;
	public int NumberOfZombies;
	/// <summary>
	/// One roll per column, for x = -7, -3, 0, 3 and 7 in that order.
	/// </summary>
	private int[] ZombieRandomizer;
	
	private Vector3 throwForce = new Vector3 (0, 15, 0);
	
	void Awake()
	{
		// Resets time to normal speed, since the pause and countdown code leave it at zero.
		Time.timeScale = 1.0f;
		ZombieRandomizer = new int[5];
		// The first roll runs at 0.45 s, just before the first spawn at 0.5 s. This way the first
		// spawn uses rolled values and not the initial zeros, which would spawn nothing.
		InvokeRepeating ("RandomizeSpawn", 0.45f, 4.5f);
		InvokeRepeating ("Spawn", 0.5f, 5f);
	}
	
	void RandomizeSpawn()
	{
		// The int Range gives 1 to 4, and only a 1 skips a column, so each column spawns with a 3
		// in 4 chance.
		ZombieRandomizer [0] = Random.Range (1, 5);
		ZombieRandomizer [1] = Random.Range (1, 5);
		ZombieRandomizer [2] = Random.Range (1, 5);
		ZombieRandomizer [3] = Random.Range (1, 5);
		ZombieRandomizer [4] = Random.Range (1, 5);
	}
	
	void Spawn () 
	{
		if (ZombieRandomizer[0] > 1)
		{
			// NumberOfZombies bounds the prefab index, so it must not exceed the array length.
			// Each prefab needs a Rigidbody for the impulse.
			GameObject zombie1 = Instantiate (ZombieSprites[Random.Range(0, NumberOfZombies)], new Vector3 (-7, Random.Range(-7, -14), 10), Quaternion.identity) as GameObject;
			zombie1.GetComponent<Rigidbody> ().AddForce (throwForce, ForceMode.Impulse);
		}
		
		if (ZombieRandomizer[1] > 1)
		{
			GameObject zombie2 = Instantiate (ZombieSprites[Random.Range(0, NumberOfZombies)], new Vector3 (-3, Random.Range(-7, -14), 10), Quaternion.identity) as GameObject;
			zombie2.GetComponent<Rigidbody> ().AddForce (throwForce, ForceMode.Impulse);
		}
		
		if (ZombieRandomizer[2] > 1)
		{
			GameObject zombie3 = Instantiate (ZombieSprites[Random.Range(0, NumberOfZombies)], new Vector3 (0, Random.Range(-7, -14), 10), Quaternion.identity) as GameObject;
			zombie3.GetComponent<Rigidbody> ().AddForce (throwForce, ForceMode.Impulse);
		}
		
		if (ZombieRandomizer[3] > 1)
		{
			GameObject zombie4 = Instantiate (ZombieSprites[Random.Range(0, NumberOfZombies)], new Vector3 (3, Random.Range(-7, -14), 10), Quaternion.identity) as GameObject;
			zombie4.GetComponent<Rigidbody> ().AddForce (throwForce, ForceMode.Impulse);
		}
		
		if (ZombieRandomizer[4] > 1)
		{
			GameObject zombie5 = Instantiate (ZombieSprites[Random.Range(0, NumberOfZombies)], new Vector3 (7, Random.Range(-7, -14), 10), Quaternion.identity) as GameObject;
			zombie5.GetComponent<Rigidbody> ().AddForce (throwForce, ForceMode.Impulse);
		}
		
	}
}
