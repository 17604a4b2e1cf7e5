/*
 * Makes an object fly into its placed position once Claire comes near. Awake stores the placed
 * position as the end point and moves the object to a random offset from it. Once Claire has been
 * within DistanceReq, Update lerps the object back.
 */
using UnityEngine;

public class EnviMove : MonoBehaviour 
{	
	public Vector3 MoveStart;
	public Vector3 MoveEnd;
	public float startTime;
	
	public bool Top;
	public bool Bottom;
	
	//distance moved
	public float disMoved;
	public float duration = 1f;
	
	public float DistanceReq;
	public bool DistanceHit;
	public float Distance;
	public GameObject Claire;
	
	public float moveSpeed = 0.1f;
	
	// Use this for initialization
	
	void Awake () 
	{
		
		// Exactly one of Top and Bottom is set by comparing heights with Claire at load, so Claire
		// must be assigned before Awake.
		if (transform.position.y > Claire.transform.position.y)
		{
			Top = true;	
		}
		if (transform.position.y <= Claire.transform.position.y)
		{
			Bottom = true;
		}
		
		moveSpeed = Random.Range(0.8f, 1.2f);
		
		MoveEnd = transform.position;
		
		// The start point is up to 2 units away in x and 5 in y from the end.
		float x = Random.Range(-2f,2f);
      	float y = Random.Range(-5f,5f);
	  	float z = 0f;
		
		MoveStart = new Vector3(MoveEnd.x + x,MoveEnd.y + y, MoveEnd.z + z);
		
		transform.position = MoveStart;
		
		if (DistanceReq <= 0)
		{
			DistanceReq = 15;
		}
		// A large starting distance keeps the move from triggering before Claire's position is
		// first measured.
		Distance = 100f;
	}
	
	void Start () 
		
	{
        startTime = Time.time;
	}
	
	// Update is called once per frame
	
	void Update () 
	{

		if (Claire != null)
	Distance = Vector3.Distance(Claire.transform.position, transform.position);
		
		if (Distance <= DistanceReq)
		{
			DistanceHit = true;
		}
		
		if (DistanceHit)
		{
			// Lerp clamps its factor at 1, so at moveSpeed 0.8 to 1.2 the object arrives after
			// about 1.25 to 0.83 s and then stays put.
			disMoved += Time.deltaTime * moveSpeed;
		transform.position = Vector3.Lerp(MoveStart, MoveEnd, disMoved);
		}


	}
}
