using UnityEngine;

/// <summary>
/// Basic looping flipbook: swaps this object's main texture through Frames at FPS frames per
/// second. It can sit disabled until a trigger turns it on.
/// </summary>
public class BasicANim : MonoBehaviour {
	
	public Texture[] Frames;
	public float FPS = 8.0f;
	public int currentFrame;
	float secondsToWait;
	
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		secondsToWait = 1 / FPS;
	}
	
	// Update is called once per frame
	void Update () {
		// With no frames the texture is left as it is.
		if (Frames.Length == 0) {
			return;
		}
		
		secondsToWait -= Time.deltaTime;
		if (secondsToWait <= 0.0f) {
			currentFrame++;
			secondsToWait = 1 / FPS;
		}
		if (currentFrame >= Frames.Length) {
			currentFrame = 0;
		}
		renderer.material.mainTexture = Frames[currentFrame];
	}
}
