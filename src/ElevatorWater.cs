using UnityEngine;

/// <summary>
/// This has no behaviour yet; Start and Update are empty.
/// </summary>
public class ElevatorWater : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
