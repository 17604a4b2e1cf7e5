using UnityEngine;

/// <summary>
/// Throws its object once when enabled: gravity on and an impulse of ThrowForce on its rigidbody.
/// It sits disabled until a trigger turns it on, and turns itself off after the throw.
/// </summary>
public class ThrowObject : MonoBehaviour {
	
	public Vector3 ThrowForce;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// An object without a rigidbody is left where it is.
		if (rigidbody != null) {
			rigidbody.useGravity = true;
			rigidbody.AddForce(ThrowForce, ForceMode.Impulse);
		}
		enabled = false;
	}
}
