using UnityEngine;

public class TimedEnable : MonoBehaviour {

	// This is a simple script that lets me enable a behavior / gameObject after a set amount of time
	public float time;
	
	public GameObject EnableObject;
	
	public GameObject DisableObject;
	
	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	
	//When this time variable is <= 0, it will enable/disable all the objects that it can
	//please be wary of this, and double check your scripts did not enable/disable something you did not desire to
	//this script disables itself when the time hits 0.
		time -= Time.deltaTime;
		if (time <= 0)
		{
			
			
			// Null slots are skipped, so either object may be left empty.
			if (EnableObject != null)
			{
				EnableObject.SetActive(true);
			}
			
			if (DisableObject != null)
			{
				DisableObject.SetActive(false);
			}
			
			// Disables itself so the switch happens only once, on the first frame time is at or
			// below zero.
			enabled = false;
		
		
		}
	}
}
