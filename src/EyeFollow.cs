/*
 * Drives an eye whose pupil turns toward Claire every frame and which raises her Panic while she
 * is within 3 units. Unless the eye is Static, it has an even chance of being hidden and
 * deactivated at load. While Claire is more than 100 units away, the eye re-rolls its visibility
 * at random intervals.
 */
using UnityEngine;
using System;

public class EyeFollow : MonoBehaviour 
{
	public GameObject Claire;
	public Transform EyePupil;
	public float RandomCheck;
	public float CheckTimer;
	public float ClaireDistance;
	
	public Material EyeMaterial;
	public Material PupilMaterial;
	public Material EmptyMaterial;
	
	public bool DoesntPanic;
	public bool Static;
	
    void Awake ()
	{
		if (!Static)
		{
			RandomCheck = UnityEngine.Random.Range(0F, 1F);
			if (RandomCheck <= 0.5f)
			{
				renderer.material = EmptyMaterial;
				// A deactivated object receives no more Update calls, so these eyes stay off.
				gameObject.SetActiveRecursively(false);
			}
		}
		
		// The tagged object sits under the MainCharacter's object, so Update reads Panic through
		// its parent.
		Claire = GameObject.FindGameObjectWithTag("ClaireGraphic");
	}	
	
	// Use this for initialization
	void Start () 
	{
	}

	
	// Update is called once per frame
	void Update () 
	{
		ClaireDistance = Vector3.Distance(Claire.transform.position, transform.position);
		if (ClaireDistance <= 3f)
		{
			// Panic rises by one for each second Claire spends this close.
			if (!DoesntPanic)
			Claire.transform.parent.GetComponent<MainCharacter>().Panic += Time.deltaTime;
		}
		
		if (ClaireDistance > 100)
		{
			CheckTimer -= Time.deltaTime;
		
			// Visibility changes only while Claire is far away. Each change sets a new wait of
			// 10–500 s and gives an even chance of hiding or showing both the eye and the pupil.
			if (CheckTimer <= 0)
			{
				CheckTimer = UnityEngine.Random.Range(10F, 500F);

				RandomCheck = UnityEngine.Random.Range(0F, 1F);
				if (RandomCheck <= 0.5f)
				{
					renderer.material = EmptyMaterial;
					EyePupil.gameObject.renderer.material = EmptyMaterial;
				}
				if (RandomCheck > 0.5f)
				{
					renderer.material = EyeMaterial;
					EyePupil.gameObject.renderer.material = PupilMaterial;
				}
			}
		}

		EyePupil.LookAt(Claire.transform);
	}
}
