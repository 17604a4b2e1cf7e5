/*
 * Makes this object rise and then sink once Claire comes within 5 units, then switches it off.
 */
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
		Distance = Vector3.Distance(transform.position, Claire.transform.position);
		if (Distance <= 5f)
		{
			gameObject.SetActiveRecursively(true);
			start = true;
		}
		// The object rises at MoveSpeed while Timer is positive, then sinks for 0.4 s and
		// deactivates, which stops this Update. With Timer 1 and speed 0.6, it rises 0.6 units and
		// drops about 0.24.
		if (start)
		{
        Timer -= Time.deltaTime;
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
