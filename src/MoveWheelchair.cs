/*
 * Once the player is within DistanceReq, rolls the object along its right axis with decaying
 * speed, spins the wheel, and raises the player's Panic by 3 once.
 */
using UnityEngine;

public class MoveWheelchair : MonoBehaviour {
	
	public float DistanceReq = 10;
	public float Speed = 3;
	public GameObject Wheel;
	public float Distance;
	public GameObject Claire;
	public bool StartMove;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Claire == null){
		Claire = GameObject.FindGameObjectWithTag("Player");
		}
		
		if (Claire != null){
		Distance = Vector3.Distance(transform.position, Claire.transform.position);
		
		if (Distance <= DistanceReq){
			if (!StartMove){
				StartMove = true;
				Claire.GetComponent<MainCharacter>().Panic += 3;
			}
		}
		}
		
		if (StartMove){
			
			// Speed falls by 3 per second and is clamped at 0, so from the default of 3 it stops
			// after about one second.
			Speed = Mathf.Clamp(Speed - (3 * Time.deltaTime), 0, 10);
			transform.Translate(Vector3.right * Speed * Time.deltaTime);
			// The wheel turns 360 degrees per second for each unit of Speed.
			Wheel.transform.Rotate(Vector3.up * 360 * Speed * Time.deltaTime);
			
		}
	}
}
