/*
 * Fades the eyes' white _TintColor alpha as Timer counts down at a randomized rate.
 */
using UnityEngine;

public class AnimalEyes : MonoBehaviour {
	
	public float Timer;
	public Color EyeColor;
	public float ColorTimer;
	public float Randomizer = 1.00f;
	
	// Use this for initialization
	void Start ()
	{
		Randomizer = Random.Range(0.75f,1.25f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Timer -= (Randomizer) * Time.deltaTime;
		
		// Alpha holds at 0.8 until Timer falls below 0.8, reaches 0 at 0, and stays hidden until
		// -1 restarts the count at 3.
		if(Timer <= -1.00f)
		{
			Timer = 3.0f;
			Randomizer = Random.Range(0.5f,2.0f);
		}
		
		ColorTimer = Mathf.Clamp(Timer, 0.00f, 0.8f);
		
		EyeColor = new Color(1, 1, 1, ColorTimer );
		
		renderer.material.SetColor("_TintColor", EyeColor);
	}
}
