using UnityEngine;

public class RandomBackground : MonoBehaviour {

	public SpriteRenderer CurrentBackground; //Background 
	public Sprite[] Backgrounds; 

	void Awake()
	{
		// Int Range excludes the upper bound, so only the first three sprites are ever used.
		CurrentBackground.sprite = Backgrounds [Random.Range (0, 3)];
	}

}
