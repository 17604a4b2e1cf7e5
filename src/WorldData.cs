/*
 * Stores a character reference and two arrays of level objects.
 */
using UnityEngine;

public class WorldData : MonoBehaviour 
{
	public GameObject Claire;
	public GameObject[] MasterLevels;
	public GameObject[] SubLevels;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
