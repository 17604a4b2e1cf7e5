using UnityEngine;

/// <summary>
/// Destroys its object after Timer seconds, 0.3 by default.
/// </summary>
public class DestroyAfterTime : MonoBehaviour {
	
	public float Timer = 0.3f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Timer -= Time.deltaTime;
		if(Timer <= 0) {
			Destroy(gameObject);
		}
	}
}
