/*
 * Once Claire has come within DistanceReq, flashes a light and spawns an alarm effect over and
 * over.
 */
using UnityEngine;

public class FireAlarm : MonoBehaviour
{
	public GameObject Claire;
	public Light light;
	public float Timer;
	public GameObject AlarmEffect;
	public bool StartAlarm;
	
	public float Distance = 20f;
	public float DistanceReq = 10f;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		Distance = Vector3.Distance(Claire.transform.position, transform.position);
		// StartAlarm latches, so the alarm keeps cycling after Claire leaves.
		if (Distance <= DistanceReq)
		{
			StartAlarm = true;
		}
		
		if (!StartAlarm)
		{
			light.intensity = 0f;
		}
		
		if (StartAlarm)
		{
			Timer -= Time.deltaTime;
		}
		// Each cycle keeps the light at 5 for 0.3 s, then off until Timer reaches -0.6, giving one
		// flash and one effect about every 0.9 s.
		if (Timer <= 0)
		{
			light.intensity = 0f;
			if (Timer <= -0.6f)
			{
				GameObject Alarm = Instantiate(AlarmEffect, transform.position, transform.rotation) as GameObject;
				light.intensity = 5f;
				Timer = 0.3f;
			}
		}
	}
}
