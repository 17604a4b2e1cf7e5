using UnityEngine;

/// <summary>
/// Both methods are empty, so adding this component changes nothing.
/// </summary>
public class StatBoost : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	 	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
