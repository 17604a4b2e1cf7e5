/*
 * Bobs the object along its local forward axis on a four-second cycle. A random start offset keeps
 * copies out of step.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {
	
	
	public float Timer;
	public float Speed = 0.2f;
	public Vector3 StartPosition;

	// Use this for initialization
	void Start () {
	
		StartPosition = transform.position;
		Timer = Random.Range(-0.5f, 0.5f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Timer -= Time.deltaTime;
		
		// Timer runs from 2 down to -2. At or below zero the object moves forward, and above zero
		// it moves back, each limited to 2·Speed of world y around StartPosition.
		if (Timer <= 0){
			
			if (transform.position.y >= StartPosition.y - (Speed*2)){
				transform.Translate(Vector3.forward * Speed * Time.deltaTime);
				}
			if (Timer <= -2){
				Timer = 2;
				}
			}
			
			if (Timer > 0){			
				if (transform.position.y <= StartPosition.y + (Speed*2)){
					transform.Translate(Vector3.forward * -Speed * Time.deltaTime);	
					}
			}
			

	}
}
