/*
 * Survival-mode spawner driven by two self-restarting coroutines. One rerolls a value for each of
 * five columns, and the other throws zombies from every column whose value allows it. Both waits
 * shrink each cycle toward a floor, so spawning speeds up.
 */
using UnityEngine;
using System.Collections;

public class SurvivalSpawner : MonoBehaviour {
	
	public GameObject[] ZombieSprites;
	public int NumberOfZombies;
	private int[] ZombieRandomizer;

	/// <summary>
	/// Each cycle takes TimeVariation off a wait while it is above LowestInterval. With the
	/// defaults the spawn wait runs 6, 5.9, 5.8 and so on, and stops shrinking near 2 after about
	/// 40 cycles.
	/// </summary>
	public float TimeVariation = 0.1f; //Variation of time taken to spawn zombies
	public float LowestInterval = 2f;
	public float SpawnTime = 6f;

	public float RandomizationTime = 5.9f;

	private Vector3 throwForce = new Vector3 (0, 15, 0);

	void Awake()
	{
		Time.timeScale = 1.0f;
		ZombieRandomizer = new int[5];
		// The randomizer's first wait is 5.9 s, so the first spawn at 6 s uses rolled values and
		// not the initial zeros, which would spawn nothing. After that the randomizer's lead grows
		// by 0.1 s each cycle until both waits reach the floor.
		StartCoroutine ("RandomizeSpawn");
		StartCoroutine ("Spawn");
	}

	IEnumerator RandomizeSpawn()
	{
		yield return new WaitForSeconds (RandomizationTime);

		if (RandomizationTime > LowestInterval)
		{
			RandomizationTime = RandomizationTime - TimeVariation;
		}

		ZombieRandomizer [0] = Random.Range (1, 5);
		ZombieRandomizer [1] = Random.Range (1, 5);
		ZombieRandomizer [2] = Random.Range (1, 5);
		ZombieRandomizer [3] = Random.Range (1, 5);
		ZombieRandomizer [4] = Random.Range (1, 5);

		// Restarting the coroutine by name repeats the cycle, and the next wait uses the shortened
		// interval.
		StartCoroutine ("RandomizeSpawn");

	}
	
	IEnumerator Spawn () 
	{
		yield return new WaitForSeconds (SpawnTime);

		if (SpawnTime > LowestInterval)
		{
			SpawnTime = SpawnTime - TimeVariation;
		}

		// As in the timed spawner, a roll of 1 skips a column, so each of the five spawns with a 3
		// in 4 chance.
		if (ZombieRandomizer[0] > 1)
		{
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

		StartCoroutine ("Spawn");

	}
}
