using UnityEngine;

public class RandomizedMovement : MonoBehaviour {


	public float MoveSpeedX;
	
	public float MoveSpeedY;
	
	// Use this for initialization
	void Start () {
	 
		//random move speed
		MoveSpeedX = Random.Range(-2.5f, 2.5f);
		// Drift is up to 2.5 units a second sideways and 1 vertically, along the object's local
		// axes.
		MoveSpeedY = Random.Range(-1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	    //move left/right
		transform.Translate(Vector3.right * MoveSpeedX * Time.deltaTime);
		
		//move up/down
		transform.Translate(Vector3.up * MoveSpeedY * Time.deltaTime);
	
	}
}
