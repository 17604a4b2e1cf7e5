/*
 * Makes an object flash at random spots after a random 2 to 10 second wait, then hide and wait
 * again. Each burst shows it 3 to 5 times (integer Random.Range excludes its max), 0.025 to 0.1
 * seconds apart. With NoJitter set, it flashes once in place for one such interval instead.
 */
using UnityEngine;

public class JitterSpawn : MonoBehaviour {
	
	public bool NoJitter;
	
	public float Timer;
	public float TimerSpeed;
	
	public float JitterTimer;
	public float JitterLocationX;
	public float JitterLocationY;
	
	public bool JitterStarted;
	
	public Vector3 JitterLocation;
	
	public int JitterCount;
	public int JitterDone;
	
	public Vector3 StartingPosition;
	
	// Use this for initialization
	void Start () {
		StartingPosition = transform.localPosition;
		Timer = Random.Range(2.0f, 10.0f);
	}
	
	// Update is called once per frame
	void Update () {
		Timer -= Time.deltaTime;
		if(Timer <= 0){
			if(!JitterStarted){
			// JitterCount is re-rolled every frame until the first flash sets JitterStarted, so
			// the count is fixed for the rest of the burst.
			JitterCount = Random.Range(3, 6);
			}
			JitterTimer -= Time.deltaTime;
			if(JitterTimer <= 0 && !(NoJitter && JitterStarted)){
				JitterStarted = true;
				renderer.enabled = true;
				JitterTimer = Random.Range(0.025f, 0.1f);
				if(!NoJitter){
					JitterLocationX = Random.Range(5.4f, 13.5f);
					JitterLocationY = Random.Range(-5.0f, 4.5f);
					// The offset is added to the position captured in Start, not the current one,
					// so the object never drifts away across bursts; z stays at its starting
					// depth.
					JitterLocation = new Vector3(JitterLocationX + StartingPosition.x, JitterLocationY + StartingPosition.y, StartingPosition.z);
					transform.localPosition = JitterLocation;
					JitterDone++;
				}
			}
			// The NoJitter branch ends a burst when the interval set by the single flash runs out.
			if(JitterDone >= JitterCount || (NoJitter && JitterTimer <= 0)){
			JitterDone = 0;
				renderer.enabled = false;
				JitterStarted = false;
				Timer = Random.Range(2.0f, 10.0f);
			}
		}

	}
}
