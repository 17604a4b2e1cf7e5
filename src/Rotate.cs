using UnityEngine;

public class Rotate : MonoBehaviour {

	public float Speed;
	public GameObject Claire;
    public float Distance;
    public float ReqDist;


    // Use this for initialization
	void Start () {
        // A ReqDist of 1 or less, including an unset value, falls back to 5 units.
        if (ReqDist <= 1)
        {
            ReqDist = 5.0f;
        }
	}
	
	// Update is called once per frame
	void Update () {
        Distance = Vector3.Distance(Claire.transform.position, transform.position);
        if ( Distance <= ReqDist) {
		    // Turns Speed degrees per second about the local up axis.
		    transform.Rotate( Vector3.up *  Speed * Time.deltaTime);
        }

	}
}
