using UnityEngine;

public class GrabhandTrigger : MonoBehaviour 
{
	public GameObject Claire;
	
	public float Distance;
	
	public float Timer;
	
	public bool start;
	
	public float MoveSpeed = 0.6f;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Distance is never updated here, so it keeps its inspector value.
		if (Distance <= 5f)
		{
			gameObject.SetActiveRecursively(true);
			start = true;
		}
		if (start)
		{
        // Timer never changes here, so the direction depends on its inspector value.
        if (Timer > 0)
        {
            transform.Translate(Vector3.up * MoveSpeed * Time.deltaTime);
        }
        if (Timer <= 0)
        {
            transform.Translate(Vector3.up * -MoveSpeed * Time.deltaTime);
        }
        if (Timer <= -0.4f)
        {
            gameObject.SetActiveRecursively(false);
        }
		}
	}
}
