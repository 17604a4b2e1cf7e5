using UnityEngine;

public class HUDFPS : MonoBehaviour 
{
    public float updateInterval = 0.5F;
 
    private float accum   = 0; // FPS accumulated over the interval
    private int   frames  = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
	public string FPSString;
	
    void  Start()
	{
		timeleft = updateInterval;
	}
	
    // Update is called once per frame
    void  Update()
    {
        timeleft -= Time.deltaTime;
        // Adds each frame's rate, scaled by timeScale, so paused time reads as 0 and the result is
        // an average of per-frame rates.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
 
        // Interval ended - update the FPS string and start new interval
        if( timeleft <= 0.0 )
        {
            // display two fractional digits (f2 format)
            float fps = accum/frames;
            string format = System.String.Format("{0:F2} FPS",fps);
			FPSString = format;
			
            // Resets to a full interval, dropping any overshoot.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
