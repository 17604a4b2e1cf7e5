/*
 * Spins the object at a wandering rate: each axis on its own picks a new rate between -60 and 60
 * after a random wait of 0.2 to 2 seconds, and all three rates turn the object together every
 * frame.
 */
using UnityEngine;

public class SoulRotation : MonoBehaviour {


	public Vector3 RotationEuler;

	
	public float EulerX;
	
	public float EulerY;
	
	public float EulerZ;
	
	public float XCheck;
	
	public float YCheck;
	
	public float ZCheck;
	
	void Start () {
	 
	}
	
	void Update () 
	{
		XCheck -= Time.deltaTime;
		YCheck -= Time.deltaTime;
		ZCheck -= Time.deltaTime;
	
		if (XCheck <= 0)
		{
			EulerX = Random.Range(-60f, 60f);
			XCheck = Random.Range(0.2f, 2f);
		}
		
		if (YCheck <= 0)
		{
			EulerY = Random.Range(-60f, 60f);
			YCheck = Random.Range(0.2f, 2f);
		}
		
		if (ZCheck <= 0)
		{
			EulerZ = Random.Range(-60f, 60f);
			ZCheck = Random.Range(0.2f, 2f);
		}
	
		RotationEuler = new Vector3(EulerX, EulerY, EulerZ);
		
		// Scaling by deltaTime makes the Euler values degrees per second, so an EulerX of 30 turns
		// about 30 degrees a second.
		transform.Rotate( RotationEuler * Time.deltaTime);
	}
}
