using UnityEngine;

public class VortexFlicker : MonoBehaviour {

	public float PanicAmount;
	
	public float nextchange;
	
	public float change = 0.01f;

	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame draws a new random rate within plus or minus PanicAmount per second.
		change = Random.Range(-PanicAmount, PanicAmount);
	 
	 	// The += writes the unclamped angle first; the clamped value then overwrites it, keeping
	 	// the angle within plus or minus PanicAmount.
	 	GetComponent<VortexEffect>().angle = Mathf.Clamp(GetComponent<VortexEffect>().angle += change * Time.deltaTime, -PanicAmount, PanicAmount);
	 
	}
}
