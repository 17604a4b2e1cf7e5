using UnityEngine;

public class Grounded : MonoBehaviour 
{
	public bool Gravity;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Any contact clears Gravity; leaving any contact sets it again, even if another contact
	/// remains.
	/// </summary>
	void OnCollisionEnter(Collision collider) 
	{
		Gravity = false;
    }

	void OnCollisionExit(Collision collider) 
	{
		Gravity = true;
    }

	
	// Update is called once per frame
	void Update () 
	{
	}
}
