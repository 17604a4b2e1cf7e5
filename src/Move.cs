using UnityEngine;

public class Move : MonoBehaviour {
	
	public float Speed;
	public float Duration;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Duration -= Time.deltaTime;
	
	if (Duration > 0){
			// Slowing is proportional to the time left, so it is strongest early.
			Speed -= Duration * Time.deltaTime;
			transform.Translate(Vector3.left * Speed * Time.deltaTime);	
		}
	
	}
}
