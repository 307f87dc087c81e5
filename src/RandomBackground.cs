using UnityEngine;

public class RandomBackground : MonoBehaviour {

	public SpriteRenderer CurrentBackground; //Background 
	public Sprite[] Backgrounds; 

	void Awake()
	{
		// Int Range excludes the upper bound, so each of the sprites can come up.
		CurrentBackground.sprite = Backgrounds [Random.Range (0, Backgrounds.Length)];
	}

}
