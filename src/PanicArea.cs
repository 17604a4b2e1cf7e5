/*
 * Turns the player's Panic into a PanicRating from 0.01 to 10, where lower Panic gives a higher
 * rating, and uses it to drive panic effects. These are camera grain, four darkening shadow
 * overlays, brief blackouts, random ambient sounds around the player and, through RumbleAura,
 * shoves to Moveable objects. Start collects those objects and sets the first sound delay, and
 * Update recomputes everything from the rating each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanicArea : MonoBehaviour {

	public bool SpawnAudio;
	public float PanicRating;
	public int Area;
	public GameObject Aud1, Aud2, Aud3, Aud4, Aud5, Aud6;
	GameObject SelectedAudio;
	int PanicChoice;
	float RandomX, RandomY, RandomZ;
	int XPos, YPos, ZPos;
	public float PanicCooldown;
	public float PanicMultiplier;
	public float PanicStatic;
	public Vector3 RandomPosition;

	public List<Transform> targets;
	public float Distance;
	public float UpForce, RightForce;

	public int UpOrLeft;

	public GameObject PanicShadow1, PanicShadow2, PanicShadow3, PanicShadow4;

	public float PanicRumbleCooldown;

	public float FlickerTimer;

	public float FlickerChance;

	public float FlickeringTimer;

	public GameObject AudioManager;

	public GameObject BlackScreen, Static;
	Color StaticColor;

	// Use this for initialization
	void Start () {
		// The first ambient sound can come 5 to 60 s after start.
		PanicCooldown = Random.Range(5f, 60f);

		FindAll();

	}

	void FindAll()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag( "Moveable" );
        foreach ( GameObject go in gos )
        {
            AddTarget( go.transform );
        }
	}

	/// <summary>
	/// Acts only at a rating of 5 or above, on targets within 3 × rating units. The first target in
	/// range resets the cooldown, so later targets wait for the next call. At rating 10 the
	/// cooldown is 0.02 to 0.1 s, with velocity kicks up to ±25 on each axis.
	/// </summary>
	void RumbleAura()
	{
		PanicRumbleCooldown = Mathf.Clamp(PanicRumbleCooldown - Time.deltaTime, 0f, 3f);
		foreach (Transform t in targets)
		{
			Distance = Vector3.Distance(transform.position, t.position);

			if (Distance <= PanicRating*3f && PanicRating >= 5f && PanicRumbleCooldown <= 0f)
			{
				PanicRumbleCooldown = Random.Range(0.2f/PanicRating, 1f/PanicRating);
				UpForce = Random.Range(-2.5f*PanicRating, 2.5f*PanicRating);
				RightForce = Random.Range(-2.5f*PanicRating, 2.5f*PanicRating);

				t.GetComponent<Rigidbody>().AddForce(Vector3.right * RightForce, ForceMode.VelocityChange);
				t.GetComponent<Rigidbody>().AddForce(Vector3.up * UpForce, ForceMode.VelocityChange);
			}
		}

	}

	
	public void AddTarget( Transform enemy )
	{
		targets.Add( enemy );
	}
	// Update is called once per frame
	void Update () {

		// For example, Panic 3 gives a rating of 7, and Panic at or above 10 bottoms out at 0.01,
		// which keeps the divisions below from reaching zero.
		PanicRating = Mathf.Clamp(10f - GetComponent<MainCharacter>().Panic, 0.01f, 10f);

		PanicMultiplier = PanicRating*PanicRating;

		if (PanicRating >= 5)
		{
			// Grain rises above the 0.1 floor only past a rating of 6. For example, 8 gives 0.4
			// and 10 gives 0.7.
			PanicStatic = Mathf.Clamp((PanicRating*0.15f-0.9f)+0.1f, 0.1f, 1f);
		}

		if (PanicRating < 5)
		{
			PanicStatic = 0.1f;
		}

		// At rating 10 the sound timer runs down twice as fast as at rating 0.
		PanicCooldown = Mathf.Clamp(PanicCooldown - (1+(PanicRating/10f))*Time.deltaTime, 0f, 100f);

		if (PanicRating <=2)
		{
			PanicShadow1.GetComponent<Renderer>().enabled = false;
			PanicShadow2.GetComponent<Renderer>().enabled = false;
			PanicShadow3.GetComponent<Renderer>().enabled = false;
			PanicShadow4.GetComponent<Renderer>().enabled = false;
		}

		if (PanicRating > 2)
		{
			PanicShadow1.GetComponent<Renderer>().enabled = true;
			PanicShadow2.GetComponent<Renderer>().enabled = true;
			PanicShadow3.GetComponent<Renderer>().enabled = true;
			PanicShadow4.GetComponent<Renderer>().enabled = true;
			// Alpha grows with the rating, from 0 at rating 3 to about 0.23 at rating 10.
			PanicShadow1.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, (PanicRating-3f) / 30f);
			PanicShadow2.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, (PanicRating-3f) / 30f);
			PanicShadow3.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, (PanicRating-3f) / 30f);
			PanicShadow4.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, (PanicRating-3f) / 30f);
		}

		GetComponent<MainCharacter>().MainCamera.GetComponent<NoiseEffect>().grainIntensityMin = 0.01f;

		GetComponent<MainCharacter>().MainCamera.GetComponent<NoiseEffect>().grainIntensityMax = PanicStatic;

		if (PanicRating >= 9f)
		{
			// FlickerChance is 0.5 at rating 9 and 0.3 at 10. The next blackout comes after
			// roughly 4.9 to 5.5 s at rating 9 or 4.94 to 6.5 s at rating 10, and each lasts 0.05
			// to 0.1 s.
			FlickerChance = 0.3f + (10-PanicRating)*0.2f;
			FlickerTimer = FlickerTimer - Time.deltaTime;

			if (FlickerTimer <= 0f)
			{
				FlickerTimer = Random.Range(0f+(5f-(FlickerChance/5)), 3f+(1f-FlickerChance)*5);
				FlickeringTimer = Random.Range(0.05f, 0.1f);
			}
		}
		// This runs at any rating, so a blackout that has started always finishes.
		if (FlickeringTimer > 0f)
		{
			BlackScreen.SetActive(true);
			FlickeringTimer = FlickeringTimer - Time.deltaTime;
		}
		if (FlickeringTimer <= 0f)
		{
			BlackScreen.SetActive(false);
		}
		if (PanicCooldown <= 0f && SpawnAudio)
		{
			// The integer Random.Range excludes its maximum, so each axis gets -1 or 0. The sound
			// is therefore offset 12 to 25 units in the negative direction on that axis, or not at
			// all.
			XPos = Random.Range(-1, 1);
			YPos = Random.Range(-1, 1);
			ZPos = Random.Range(-1, 1);
			RandomX = Random.Range(12f*XPos, 25f*XPos);
			RandomY = Random.Range(12f*YPos, 25f*YPos);
			RandomZ = Random.Range(12f*ZPos, 25f*ZPos);

			RandomPosition = new Vector3(this.transform.position.x + RandomX, this.transform.position.y + RandomY, this.transform.position.z + RandomZ);

			PanicCooldown = Random.Range(10f/PanicRating, 60f/PanicRating);

			PanicChoice = Random.Range(1, 4);

			// PanicChoice is 1 to 3, and each area picks from three clips: area 1 uses Aud1–3,
			// area 2 Aud3–5 and area 3 Aud4–6. Area 0 spawns nothing.
			if (Area == 1)
			{
				if (PanicChoice == 1)
				{
					SelectedAudio = Aud1;
				}
				if (PanicChoice == 2)
				{
					SelectedAudio = Aud2;
				}
				if (PanicChoice == 3)
				{
					SelectedAudio = Aud3;
				}
			}

			if (Area == 2)
			{
				if (PanicChoice == 1)
				{
					SelectedAudio = Aud3;
				}
				if (PanicChoice == 2)
				{
					SelectedAudio = Aud4;
				}
				if (PanicChoice == 3)
				{
					SelectedAudio = Aud5;
				}
			}

			if (Area == 3)
			{
				if (PanicChoice == 1)
				{
					SelectedAudio = Aud4;
				}
				if (PanicChoice == 2)
				{
					SelectedAudio = Aud5;
				}
				if (PanicChoice == 3)
				{
					SelectedAudio = Aud6;
				}
			}

			if (Area != 0)
			{
				GameObject PanicInstance = Instantiate(SelectedAudio, RandomPosition, transform.rotation) as GameObject;
				// Pitch varies ±5%, and parenting to this object keeps the sound at its offset as
				// the player moves.
				PanicInstance.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
				PanicInstance.transform.parent = transform;
			}
		}

	}
}
