using UnityEngine;

public class MoveObject1 : MonoBehaviour {
	
	public float Speed;
	public float MoveTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MoveTime -= Time.deltaTime;
		
		// Moves only while MoveTime is positive; MoveTime keeps falling below zero.
		if (MoveTime > 0) {
		transform.Translate(Vector3.right * Speed * Time.deltaTime);
		}
	}
}
