/*
 * Shakes an object sideways: after a random wait of up to 1/TimerSpeed seconds it moves to its
 * starting local position plus a random x offset between -0.8 and 0.8.
 */
using UnityEngine;

public class Jitter : MonoBehaviour {

	public float Timer;
	public float RandomX;
	public float TimerSpeed = 1;
	Vector3 StartPosition;
	// Use this for initialization
	void Start () {
		StartPosition = transform.localPosition;
	}
	
	void Move() {
		RandomX = Random.Range(-0.8f, 0.8f);
		
		transform.localPosition = new Vector3(StartPosition.x +RandomX, StartPosition.y, StartPosition.z);
		Timer = Random.Range(0, 1/TimerSpeed);
	}
	
	// Update is called once per frame
	void Update () {
		Timer -= Time.deltaTime;
		if(Timer <= 0) {
			Move ();
		}
	}
}
