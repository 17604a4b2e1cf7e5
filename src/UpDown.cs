/*
 * Bobs the object: Timer swings between -3 and 3 at TimerSpeed per second, and the speed is
 * BaseSpeed times Timer/3. A Timer of 1.5 gives half of BaseSpeed upward, and the object stops as
 * Timer passes zero.
 */
using UnityEngine;

public class UpDown : MonoBehaviour {

	public float BaseSpeed;
	
	public float Speed;
	
	public float Timer;
	
	public float TimerSpeed;
	
	public bool Increase;
	
	// Use this for initialization
	void Start () 
	{
	 
	}
	
	// Update is called once per frame
	void Update () 
	{
		Speed = BaseSpeed * (Timer/3);
		transform.Translate(Vector3.up * Speed * Time.deltaTime);
		
		if (Timer <= -3)
		{
			Increase = true;
		}
		
		if (Timer >= 3)
		{
			Increase = false;
		}
		
		if (Increase == false)
		{
			Timer-= TimerSpeed * Time.deltaTime;
		}
		
		if (Increase == true)
		{
			Timer+= TimerSpeed * Time.deltaTime;
		}
	
	}
}
