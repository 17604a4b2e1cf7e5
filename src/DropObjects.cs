using UnityEngine;
using System.Collections.Generic;

/**
 * 
 * Simple script that drops specific objects
 * at a specific distance from our
 * beloved Claire.
 * 
 */
public class DropObjects : MonoBehaviour {
	public List<Transform> Objects;
	public GameObject Claire;
	
	public float Distance;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Distance = Vector3.Distance(Claire.transform.position, transform.position);
		
		// Within 2 units gravity is switched on every frame, and every listed object needs a
		// Rigidbody.
		if (Distance <= 2)
		{
			foreach (Transform myObj in Objects)
			{
				myObj.gameObject.GetComponent<Rigidbody>().useGravity = true;
			}
		}
	}
}
