using UnityEngine;

public class FaceCamera : MonoBehaviour 
{
	public GameObject MainCamera;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keeps this object turned toward the camera every frame.
		transform.LookAt(MainCamera.transform);
	}
}
