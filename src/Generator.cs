using UnityEngine;

/// <summary>
/// Charges while the player holds E within 2 units, drains otherwise, and sets both lights from the
/// power each frame.
/// </summary>
public class Generator : MonoBehaviour {

	public float Power;  // Voltage Power of generator. 
	public float PowerUp = 33.33f;  // How fast the power fills up per second while the button is held.
    public float PoweroffTimer = 0f;
	public GameObject Spot;

	public GameObject Point;

	public float Distance;

	public GameObject Claire;

	public float PoweringUp = 0f;  // Timer that delays the power from dropping after the e button is released.

	public Transform GeneratorBody; //Keeps a reference of the Generator's location to see how far away the character is. 


	// Use this for initialization
	void Awake () {

	if (Claire == null) { //If there's not character attached to it, find the object tag Player

			Claire = GameObject.FindGameObjectWithTag("Player");

	}

	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.CompareTag ("Enemy")) {

			other.gameObject.GetComponent<Enemy>().Health -= 10;

			}
		
		}

	void Start () {

	}

	void Update () {

	if (Claire != null ) { //If there's no Claire just continue...used for map transition

			Distance = Vector3.Distance(Claire.transform.position, GeneratorBody.position); //Distance between the body of the generator...

		} 



		// The clamp runs before this frame's change, so the checks below can see power slightly
		// past 0 or 100; their <= and >= tests cover that.
		Power = Mathf.Clamp(Power, 0f, 100f); //Limits power to 100 percent

		if (PoweringUp <= 0) { 

			Power -= 10 * Time.deltaTime; //Power drops by 10 percent every second, from full it takes 10 seconds to reach 0 percent.
				
			}

		// Counts down after the drain check, so a timer set this frame still blocks drain on the
		// next one.
		PoweringUp = Mathf.Clamp (PoweringUp - Time.deltaTime, 0f, 10f); 

		if (Distance <= 2f && Input.GetKey (KeyCode.E)) {//If the Distance between Generator and character is less than 2, and the player is holding the button...

			Power += PowerUp * Time.deltaTime; //Populate the power by 33.33 percent per second

			PoweringUp = 1f; //Trigger that makes sure the power won't drop immediately if button is released.

			if(Power >= 100f){

				// At full charge the hold is 10 seconds, then 10 more seconds of drain to empty.
				PoweringUp = 10f; //Makes sure that the power will not drain from 100 percent immediately since it uses the timer if you let go of the e button

			}


		}

		if(Power >= 100f){ 
			
			Spot.GetComponent<Light>().range = 75f;
			
			Spot.GetComponent<Light>().spotAngle = 115f;

			Spot.GetComponent<Light>().intensity = 5f;

			Point.GetComponent<Light>().intensity = 3f;
			
			Point.GetComponent<Light>().range = 50f;
			
			Spot.GetComponent<LightFlicker>().enabled = false;
			
			Point.GetComponent<LightFlicker>().enabled = false;

			}

		if (Power < 100f && Power > 0f) { //if the power is less than 100 but more than 0 is considered low power stage
			
			// At 50 power the range is 35 and the angle 60; near full they stay under 45 and 70,
			// below the full-power 75 and 115.
			Spot.GetComponent<Light>().range = 25 + (Power / 5);

			Spot.GetComponent<Light>().spotAngle = 50 + (Power /5);
			
			Point.GetComponent<Light>().range = 25 + (Power / 5);

			Spot.GetComponent<Light>().intensity = 1f;

			Point.GetComponent<Light>().intensity = 1f;
			
			Spot.GetComponent<LightFlicker>().enabled = true;
			
			Point.GetComponent<LightFlicker>().enabled = true;

			}

		if (Power <= 0f) { //if it's 0 dim the lights
			
			Spot.GetComponent<Light>().range = 25;
			
			Spot.GetComponent<Light>().spotAngle = 50f;

			Spot.GetComponent<Light>().intensity = 0.5f;

			Point.GetComponent<Light>().intensity = 0.5f;
			
			Point.GetComponent<Light>().range = 10f;
			
			Spot.GetComponent<LightFlicker>().enabled = true;
			
			Point.GetComponent<LightFlicker>().enabled = true;

			}








	}
	
}
