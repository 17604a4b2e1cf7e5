using UnityEngine;

public class RandomSpawn : MonoBehaviour {

	// This script creates an array of objects chosen at random,
	// As well as different random locations from the original position.

	//array of random spawns
	public GameObject[] randomSpawn;

	public int spawnrandom;

	public float Timer;
	
	public bool RandomLocation;
	
	private Vector3 SpawnPosition;
	
	// Use this for initialization
	void Start () {
	 
		//default spawn position
		if (RandomLocation == false)
		{
			// With a fixed location the point is read once here, so moving this object later does
			// not move the spawn point.
			SpawnPosition = transform.position;
		}
	}

	void Spawn()
	{
		// The integer overload excludes Length, so any index of the array can be picked.
		spawnrandom = Random.Range(0, randomSpawn.Length);
		
		//this code is alittle clunky, because I've manually programmed all possible spawns
		//care should be taken when using this script
		if (RandomLocation == true)
		{
			float random1 =  Random.Range(-15f, 15f);
			float random2 =  Random.Range(-15f, 15f);
			
			// Offsets reach up to 15 units each way on x and y; z stays on this object's plane.
			SpawnPosition = new Vector3(transform.position.x + random1, transform.position.y + random2, transform.position.z);
		}
		
		// The next spawn comes 5 to 20 seconds after this one; a starting Timer of 0 spawns on the
		// first frame.
		Timer = Random.Range(5f, 20f);
		
		// Only indices 0 to 3 are handled, so entries beyond the fourth never spawn.
		if (spawnrandom == 0)
		{
			GameObject spawn = Instantiate(randomSpawn[0], SpawnPosition, transform.rotation) as GameObject;
		}
		if (spawnrandom == 1)
		{
			GameObject spawn = Instantiate(randomSpawn[1], SpawnPosition, transform.rotation) as GameObject;
		}
		if (spawnrandom == 2)
		{
			GameObject spawn = Instantiate(randomSpawn[2], SpawnPosition, transform.rotation) as GameObject;
		}
		if (spawnrandom == 3)
		{
			GameObject spawn = Instantiate(randomSpawn[3], SpawnPosition, transform.rotation) as GameObject;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	 
	 //timer
	Timer-=Time.deltaTime;
	
	if (Timer <= 0)
	{
		Spawn();
	}
	
	}
}
