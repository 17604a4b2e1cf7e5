/*
 * Grows the object's local scale on each axis at a per-second speed until the SizeTime countdown
 * runs out, after which the scale stays where it ended.
 */
using UnityEngine;

public class IncreaseSize : MonoBehaviour
{
	public float SizeTime;
	public float XSpeed;
	public float YSpeed;
	public float ZSpeed;
	public float SizeX;
	public float SizeY;
	public float SizeZ;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		SizeX = transform.localScale.x;
		SizeY = transform.localScale.y;
		SizeZ = transform.localScale.z;

		SizeTime -= Time.deltaTime;
		// The countdown drops before this check, so SizeTime 1 with XSpeed 2 adds about 2 to the X
		// scale in all.
		if(SizeTime > 0)
		{
			transform.localScale = new Vector3(SizeX+(XSpeed*Time.deltaTime), SizeY+(YSpeed*Time.deltaTime), SizeZ+(ZSpeed*Time.deltaTime));
		}
	}
}
