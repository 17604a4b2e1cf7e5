/*
 * Once the Claire object comes within 1 unit, this turns on the ThrowObject component and gravity
 * for each listed transform that has them, then deactivates its own object so it fires only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThrowTrigger : MonoBehaviour {

	public List<Transform> throwObjects;
	public float Distance;
	
	public GameObject Claire;
	
	public bool Triggered;
	
	// Use this for initialization
	void Start () 
	{
	 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (Triggered == false)
		{
			// Distance stops updating once triggered; a Triggered value already set in the
			// Inspector fires on the first frame.
			Distance = Vector3.Distance(Claire.transform.position, transform.position);
		}
		
		if (Distance <= 1f)
		{
	
			Triggered = true;
		
		}
		
		if (Triggered == true)
		{
			foreach(Transform thrown in throwObjects)
	 	 	{
	 	 		
	 	 		//fixes up any rigidbodies and such
	 	 		if (thrown.GetComponent<ThrowObject>())
	 	 		{
	 	 			thrown.GetComponent<ThrowObject>().enabled = true;
	 	 		}
	 	 		
	 	 		if (thrown.GetComponent<Rigidbody>())
	 	 		{
	 	 			thrown.GetComponent<Rigidbody>().useGravity = true;
	 	 		}
	 		}
	 		


		gameObject.SetActiveRecursively(false);
		}
	}
}
