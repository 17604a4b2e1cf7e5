/*
 * Cycles the renderer through three static materials in the order 1, 2, 3, 1 and so on, switching
 * every 1/FrameRate seconds.
 */
using UnityEngine;

public class Static : MonoBehaviour {

	public Material Static1;
	public Material Static2;
	public Material Static3;
	
	public int StaticCount;
	public float FrameRate;
	
	public float StaticTimer;
	
	// Use this for initialization
	void Start () 
	{
	 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		StaticTimer-=Time.deltaTime;
		
		if (StaticTimer <= 0)
		{
			StaticCount++;
			
			if (StaticCount >= 4)
			{
				StaticCount = 1;
			}
			
			if (StaticCount == 1)
			{
				renderer.material = Static1;
			}
			
			if (StaticCount == 2)
			{
				renderer.material = Static2;
			}
			
			if (StaticCount == 3)
			{
				renderer.material = Static3;
			}
			
			// With a FrameRate of 12, each material stays about 0.083 seconds; a FrameRate of zero
			// gives an infinite wait.
			StaticTimer = 1/FrameRate;
		}
	}
}
