using UnityEngine;

public class RandomSound : MonoBehaviour {

	// This script basically allows me to randomize instantiated sounds
	public GameObject ChosenSpawn;
	public GameObject Random1;
	public GameObject Random2;
	public GameObject Random3;

	private int random;

	// Use this for initialization
	void Start () {
	
		// The integer overload excludes the upper bound, so this yields 1, 2 or 3, one per slot.
		random = Random.Range(1, 4);
		
		if (random == 1)
		{
			ChosenSpawn = Random1;
		}
		
		if (random == 2)
		{
			ChosenSpawn = Random2;
		}
		
		if (random == 3)
		{
			ChosenSpawn = Random3;
		}
		
		GameObject spawn = Instantiate(ChosenSpawn, transform.position, transform.rotation) as GameObject;
		
		// Disabled right after the single spawn; the spawned object is not parented or tracked
		// here.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
