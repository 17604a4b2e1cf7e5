using UnityEngine;

/**
 * 
 * Turn an object off or on....
 * depending on the distance from our character
 * 
 */
public class DistanceTurnOff : MonoBehaviour {
	
	public GameObject Claire;
	public float DistanceReq;
	public float Distance;
	public GameObject TurnOnObject;
	
	// Use this for initialization
	void Start () {
		// Start overwrites the inspector value, so the radius is always 3.
		DistanceReq = 3;
	}
	
	// Update is called once per frame
	void Update () {
		Distance = Vector3.Distance(Claire.transform.position, transform.position);	
		
		if (Distance <= DistanceReq)
		{
			if (TurnOnObject != null)
			{
				GameObject myObj = Instantiate(TurnOnObject, transform.position, transform.rotation) as GameObject;
				// The spawned copy is turned 90 degrees about the Y axis.
				myObj.transform.Rotate(Vector3.up * 90);
			}
			// Deactivating stops Update, so the replacement spawns only once.
			gameObject.SetActive(false);
		}
	}
}
