/*
 * Runs a scripted sequence in which Claire is pulled toward a chain of doors while the player
 * pushes back with Space. Update watches distances to the trigger transforms to arm a drag, and
 * StartDrag begins it and spawns the drag music on Claire. Each drag frame pushes or pulls Claire
 * relative to CurrentDoor, retargets to the next lower-indexed door as she reaches one, and cycles
 * her crawl textures. Enough Space presses end the drag through EndDrag, which returns Claire to
 * idle and destroys the music.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EndlessDrag : MonoBehaviour 
{	
	public bool AllowMove;
	public GameObject Drag1Door;
	public float Distance;
	public GameObject Claire;
	public List<Transform> Doors;
	public Transform CurrentDoor;
	/// <summary>
	/// Index into Doors; each time CurrentDoor is reached during a drag it drops by one and the
	/// target becomes Doors[DragTo], stopping at 0.
	/// </summary>
	public int DragTo;
	public GameObject DragSFX;
	public GameObject DragMusic;
	private GameObject SpawnedMusic;
	/// <summary>
	/// Random multiplier on the pull speed, re-rolled in 0.7–1.3 whenever DragTilBoost runs out.
	/// </summary>
	public float DragModifier;
	public float BaseSpeed;
	/// <summary>
	/// Seconds until the next drag sound and speed re-roll; reset to a random 0.5–3 s each time.
	/// </summary>
	public float DragTilBoost;
	public GameObject DragHandObject;
	
	public bool Dragging;
	public bool Started;
	public bool FirstDrag;
	public float DoorDistance;
	
	public Transform DragTrigger1;
	public float DragDistance1;
	public Transform DragTriggerEnd1;
	public float DragDistanceEnd1;
	
	public Transform DragTrigger2;
	public float DragDistance2;
	public Transform DragTriggerEnd2;
	public float DragDistanceEnd2;
	
	public Transform DragTrigger3;
	public float DragDistance3;
	public Transform DragTriggerEnd3;
	public float DragDistanceEnd3;
	
	public Transform DragTrigger4;
	public float DragDistance4;
	public Transform DragTriggerEnd4;
	public float DragDistanceEnd4;
	
	public GameObject Shadow1;
	public GameObject Shadow2;
	public GameObject Shadow3;
	
	/// <summary>
	/// Space presses left before a click-gated drag ends; both triggers set it to 15.
	/// </summary>
	public int DragClick;
	public bool RequireClick;
	/// <summary>
	/// Stage gate: trigger 1 fires only while this is 0 or less and raises it to 1, and trigger 4
	/// fires while it is 3 or less and raises it to 4, so each trigger fires at most once.
	/// </summary>
	public int CanStart;
	private Color LightColor;
	
	// Use this for initialization
	void Awake() 
	{
		// Shadows start fully transparent because their tint alpha is zero.
		LightColor = new Color(0f, 0f, 0f, 0f);
		Shadow1.renderer.material.SetColor("_TintColor", LightColor);
		Shadow2.renderer.material.SetColor("_TintColor", LightColor);
		Shadow3.renderer.material.SetColor("_TintColor", LightColor);
	}
	
	void Start()
	{
		// CurrentDoor must be set before the first Update measures DoorDistance, so Doors needs at
		// least one entry.
		CurrentDoor = Doors[0];
	}
	
	void StartDrag()
	{
		// Clearing Started makes StartDrag run once per trigger, since Update calls it whenever
		// Started is true.
		Started = false;
		Dragging = true;
		if (FirstDrag)
		{
			Claire.GetComponent<Cutscene>().TutorialText.text = "按下空格键！ ";
			Claire.GetComponent<Cutscene>().TutorialTextTimer = 3;
		}
		// The music is parented to Claire so it follows her, and it is kept in SpawnedMusic so
		// EndDrag can destroy it.
		GameObject DragSound = Instantiate(DragMusic, Claire.transform.position, Claire.transform.rotation) as GameObject;
		DragSound.transform.parent = Claire.transform;
		SpawnedMusic = DragSound;
	}
	
	void EndDrag()
	{
		Dragging = false;
		Claire.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
		// Movement is re-enabled only when AllowMove is set; otherwise CanMove is left as it was.
		if (AllowMove)
		{
			Claire.GetComponent<MainCharacter>().CanMove = true;
		}
		// Replaces the crawl frame on display with the first idle frame.
		Claire.GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = Claire.GetComponent<ClaireAnim>().idle_F1[0];
		LightColor = new Color(0f, 0f, 0f, 0f);
		Shadow1.renderer.material.SetColor("_TintColor", LightColor);
		Shadow2.renderer.material.SetColor("_TintColor", LightColor);
		Shadow3.renderer.material.SetColor("_TintColor", LightColor);
		Destroy(SpawnedMusic);
	}
	
	// Update is called once per frame
	
	public float ClaireMoving;
	public float ClaireSpeedBonus;
	public float ClaireMove = 2f;
	
	void Update() 
	{
		// Measured before the door loop below, so a CurrentDoor change made in this frame only
		// affects the distance test from the next frame.
		DoorDistance = Vector3.Distance(Claire.transform.position, CurrentDoor.transform.position);
		
		DragDistance1 = Vector3.Distance(Claire.transform.position, DragTrigger1.transform.position);
		//Drag Trigger Stuff
		if (DragDistance1 <= 2f && CanStart <= 0)
		{
			// Being within 2 units arms a click-gated drag, and Started makes this same Update
			// call StartDrag.
			CanStart = 1;
			RequireClick = true;
			DragClick = 15;
			Started = true;
		}
		
		DragDistance4 = Vector3.Distance(Claire.transform.position, DragTrigger4.transform.position);
		
		if (DragDistance4 <= 2f && CanStart <= 3)
		{
			CanStart = 4;
			RequireClick = true;
			DragClick = 15;
			Started = true;
		}
		
		DragDistanceEnd1 = Vector3.Distance(Claire.transform.position, DragTriggerEnd1.transform.position);
		
		DragDistanceEnd4 = Vector3.Distance(Claire.transform.position, DragTriggerEnd4.transform.position);
		
		//Drag to correct doors
		
		foreach (Transform Door in Doors)
		{
		Distance = Vector3.Distance(Claire.transform.position, Door.transform.position);
		if (Distance <= 1.5f)
		{
			if (Door == Doors[0])
			{CurrentDoor = Door;}
			if (Door == Doors[1])
			{CurrentDoor = Door;}
			if (Door == Doors[2])
			{CurrentDoor = Door;}
			if (Door == Doors[3])
			{CurrentDoor = Door;}
		}
		}
		
		if (Started)
		{
			StartDrag();
		}
		
		if (Dragging)
		{
			// ClaireMoving is a push window. Each Space press sets it to 0.4 s, and while it is
			// positive Claire moves at ClaireMove * 3, which is 6 units per second away from the
			// door, against the pull of BaseSpeed.
			ClaireMoving -= Time.deltaTime;
			DragFrame ++;
			
			if (ClaireMoving > 0)
			{
				Claire.transform.Translate(Vector3.right * ClaireMove * 3f * Time.deltaTime);
			}
			if (Input.GetKeyDown(KeyCode.Space))
			{
				ClaireMoving = 0.4f;
				if (RequireClick)
				{
					DragClick --;
				}
			}
			
			// Fifteen presses end the drag. The early return skips the pull and crawl frame for
			// this frame, so the idle texture set by EndDrag stays on screen.
			if (RequireClick && DragClick <= 0)
			{
				EndDrag();
				return;
			}
			if (DragTo == 3)
			{
				LightColor = new Color(0f, 0f, 0f, Time.deltaTime);
				Shadow1.renderer.material.SetColor("_TintColor", LightColor);
				Shadow2.renderer.material.SetColor("_TintColor", LightColor);
				Shadow3.renderer.material.SetColor("_TintColor", LightColor);
			}

			DragTilBoost -= Time.deltaTime;
			if (DragTilBoost <= 0)
			{
				GameObject SpawnedDrag = Instantiate(DragSFX, Claire.transform.position, Claire.transform.rotation) as GameObject;
				SpawnedDrag.transform.parent = Claire.transform;
				// The volume is scaled by the SFXVolume player preference; PlayerPrefs.GetFloat
				// returns 0 when that key is missing, which silences it.
				SpawnedDrag.GetComponent<AudioSource>().volume = SpawnedDrag.GetComponent<AudioSource>().volume * PlayerPrefs.GetFloat("SFXVolume");
				DragModifier = UnityEngine.Random.Range(0.7F, 1.3F);
				DragTilBoost = UnityEngine.Random.Range(0.5F, 3F);
			}
			
			// Claire's x relative to the door picks the direction: right of it gives a pull of -5
			// and a push of +2, and left of it the reverse. At equal x both stay unchanged. With
			// DragModifier 1, an active push nets 6 - 5 = 1 unit per second away from the door.
			if (Claire.transform.position.x > CurrentDoor.position.x)
			{
				ClaireMove = 2f;
				BaseSpeed = -5f;
				Claire.GetComponent<ClaireAnim>().Flip = false;
			}
			if (Claire.transform.position.x < CurrentDoor.position.x)
			{
				ClaireMove = -2f;
				BaseSpeed = 5f;
				Claire.GetComponent<ClaireAnim>().Flip = true;
			}

			// With DragTo 3 and CurrentDoor at Doors[3], reaching it retargets Doors[2], then
			// Doors[1], then Doors[0]; at DragTo 0 no further step happens.
			if (DoorDistance <= 2f && DragTo > 0)
			{
				DragTo--;
				CurrentDoor = Doors[DragTo];
			}
			Claire.transform.Translate(Vector3.right * BaseSpeed * DragModifier * Time.deltaTime);
			Claire.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Dragged;
			Claire.GetComponent<ClaireAnim>().AnimState = 0;

			// DragFrame is incremented before this wrap, so frames cycle 1, 2, 3, 4, 5, 0 at one
			// per Update, and crawl_F1 needs at least six textures.
			if (DragFrame > 5)
			{
				DragFrame = 0;
			}
			
			Claire.GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = Claire.GetComponent<ClaireAnim>().crawl_F1[DragFrame];
		}
		
	}
	
	int DragFrame;
}
