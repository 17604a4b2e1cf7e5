/*
 * Shows the frame rate in a text mesh, refreshed updateRate times per second.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour 
{
	public TextMesh FramesText;
    public float updateRate = 4.0f;
	
	
    public float frameCount = 0;
    public float dt = 0.0f;
    public float fps = 0.0f;

     void  Update ()
    {
        frameCount++;
        dt += Time.deltaTime;
        if (dt > 1.0f/updateRate)
        {
            fps = frameCount / dt ;
            frameCount = 0;
            // Subtracting the interval instead of zeroing carries the overshoot into the next
            // window: 16 frames in 0.26 s at rate 4 shows 62 and keeps 0.01 s.
            dt -= 1.0f/updateRate;
			FramesText.text = string.Empty + Mathf.Round(fps);
        }        
    }
}
