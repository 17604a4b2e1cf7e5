/*
 * Keeps an orb drifting after Claire along x while it bobs in place.
 */
using UnityEngine;

public class LightOrb : MonoBehaviour {

	public GameObject Claire;
	public float Distance;
	public GameObject AnimationObject;
	public float AnimTimer;
	public float MoveTimer;
	
	// Use this for initialization
	void Awake () {
	}
	
	void Update () {
		Distance = Vector3.Distance(transform.position, Claire.transform.position);
		if(Distance<3)
		{
			MoveTimer = Mathf.Clamp(MoveTimer-Time.deltaTime, 0, 0.25f);
		}
		
		// Beyond 3 units, the orb moves 5.5 units per second toward Claire's x in local space once
		// MoveTimer fills to 0.25 s. Within 3 units the timer drains, which delays the next start
		// by up to 0.25 s.
		if(Distance>=3)
		{
			MoveTimer = Mathf.Clamp(MoveTimer+Time.deltaTime, 0, 0.25f);
			if(transform.position.x<Claire.transform.position.x && MoveTimer>=0.25f)
		{
			transform.Translate(Vector3.right*5.5f*Time.deltaTime);
		}
			if(transform.position.x>Claire.transform.position.x && MoveTimer>=0.25f)
		{
			transform.Translate(Vector3.left*5.5f*Time.deltaTime);
		}
		}
		
		// AnimTimer runs from 3 down to -3: positive values raise AnimationObject one unit per
		// second, lower values lower it, and reaching -3 resets it to 3.
		AnimTimer = Mathf.Clamp(AnimTimer-Time.deltaTime, -3, 3);
		if(AnimTimer>0)
		{
			AnimationObject.transform.Translate(Vector3.up*Time.deltaTime);
		}
		
		if(AnimTimer<=0 && AnimTimer>-3)
		{
			AnimationObject.transform.Translate(Vector3.down*Time.deltaTime);
		}
		
		if(AnimTimer<=-3)
		{
			AnimTimer = 3;
		}
	}
}
