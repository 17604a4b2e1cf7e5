using UnityEngine;

public class FlareLookAt : MonoBehaviour {

	
	public Vector3 CheckPosFi;
	public Vector3 CheckPos;

	public bool IfConstant;
	
	void Awake () 
	{


		CheckPosFi = transform.position;
		// Aims at a point far along negative z at the same x and y, so the object faces straight
		// down that axis.
		CheckPos = new Vector3(CheckPosFi.x, CheckPosFi.y, - 1000f);

	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only when IfConstant is set does the aim point follow the object as it moves.
		if (IfConstant)
		{
			CheckPosFi = transform.position;
			CheckPos = new Vector3(CheckPosFi.x, CheckPosFi.y, - 1000f);
		}
		transform.LookAt(CheckPos);
	}
}
