using UnityEngine;

public class RandomPitch : MonoBehaviour {

	// This script changes the pitch of the audiosource
	public float RandomTime;
	public float PitchMin;
	public float PitchMax;

	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
	 RandomTime-= Time.deltaTime;
	 
	 if (RandomTime <= 0)
	 {
	 	// PitchMin and PitchMax set the seconds until the next change; the pitch itself always
	 	// stays between 0.9 and 1.
	 	RandomTime = Random.Range(PitchMin, PitchMax);
	 	GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1f);
	 }
	}
}
