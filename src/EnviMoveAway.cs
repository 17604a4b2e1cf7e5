/*
 * Moves the object along MoveDirection, in units per second, for MoveTime seconds. The move starts
 * only after Claire has come within DistanceReq and then moved back out to at least that distance.
 */
using UnityEngine;

public class EnviMoveAway : MonoBehaviour {
	
	public Vector3 MoveDirection;
	public float MoveTime;

	public GameObject Claire;
	public float Distance;
	public float DistanceReq;
	
	public bool DistanceMet;
	public bool CanStart;
	
	// Use this for initialization
	void Start () 
	{
	}

	
	// Update is called once per frame
	void Update () 
	{
		if(Claire != null)
		
		Distance = Vector3.Distance(Claire.transform.position, transform.position);
		
		if (Distance <= DistanceReq)
		{
			DistanceMet = true;
		}
		
		// Both flags latch, so once started the move runs to the end even if Claire comes back.
		if (DistanceMet)
		{
			if (Distance >= DistanceReq)
			{CanStart = true;
			}
			
			if (CanStart)
			{
				MoveTime -= Time.deltaTime;
				if (MoveTime > 0)
			transform.Translate(MoveDirection * Time.deltaTime);
			}
		}


	}
}
