/*
 * Waits until Claire comes within DistanceReq. It then activates an optional object once and moves
 * another object for MoveDuration seconds.
 */
using UnityEngine;

public class MoveTrigger : MonoBehaviour {
	
	public bool MoveStart;
	public float DistanceReq = 3;
	public GameObject MoveObject;
	public float Distance;
	public GameObject Claire;
	public float MoveSpeedRight;
	public float MoveSpeedUp;
	public float MoveSpeedForward;
	public float MoveDuration;
	public GameObject TurnOnObject;
	private bool TurnOn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
			// Distance stops updating after the trigger fires, so MoveStart stays set even if
			// Claire walks away.
			if (!MoveStart){
				Distance = Vector3.Distance(Claire.transform.position, transform.position);
				}
			
			if (Distance <= DistanceReq){
				MoveStart = true;
			}
			
			if (MoveStart){
				
				if (TurnOnObject){
					// The private TurnOn flag keeps the activation to a single call.
					if (!TurnOn){
						TurnOn = true;
						TurnOnObject.SetActive(true);
					}
				}
			
					MoveDuration -= Time.deltaTime;
					
					if (MoveDuration > 0){
					
					// MoveSpeedRight drives the local forward axis and MoveSpeedForward drives the
					// right axis.
					MoveObject.transform.Translate(Vector3.forward * MoveSpeedRight * Time.deltaTime);
					MoveObject.transform.Translate(Vector3.up * MoveSpeedUp * Time.deltaTime);
					MoveObject.transform.Translate(Vector3.right * MoveSpeedForward * Time.deltaTime);
					
					}
			}
	}
}
