using UnityEngine;

public class MoveSimple : MonoBehaviour {
	
	public Vector3 Move;
	public bool Timed;
	public float Timer;

	// Use this for initialization
	void Start () {
	
		// Untimed objects never decrement Timer, so 5 keeps them moving forever.
		if (!Timed){
		Timer = 5;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if (Timed){
			Timer -= Time.deltaTime;
		}
	
		if (Timer >= 0){
		transform.Translate(Move * Time.deltaTime);
		}
	}
}
