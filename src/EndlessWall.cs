/*
 * Pushes this object to the right in bursts while Claire is near, activating the next MoveObjects
 * entry at the start of each burst. When Claire is within 11 units and the previous burst's timer
 * has run out, MoveObject activates an entry and restarts MoveTimer. Update translates the object
 * at Speed while that timer stays positive.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessWall : MonoBehaviour
{
	public GameObject Claire;
	public float Distance;
	public float Speed = 6f;
	
	public bool Move;
	public float MoveTimerMax;
	public float MoveTimer;
	/// <summary>
	/// Index of the next MoveObjects entry; MovedMax must not exceed the list's count.
	/// </summary>
	public int Moved;
	public int MovedMax;

	public List<GameObject> MoveObjects;
		
	// Use this for initialization
	void Start () 
	{
	}
	
	void MoveObject()
	{
		MoveObjects[Moved].SetActive(true);
		Moved++;
		MoveTimer = MoveTimerMax;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Distance = Vector3.Distance(Claire.transform.position, transform.position);
		
		MoveTimer -= Time.deltaTime;
		
		if (MoveTimer > 0)
		{
			transform.Translate(Vector3.right * Speed * Time.deltaTime);
		}
		
		if (Distance <= 11f && MoveTimer <= 0 && Moved < MovedMax)
		{
			MoveObject();
		}
	}
}
