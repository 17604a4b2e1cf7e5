/*
 * Pulls the player through a scripted drag once their ClaireGraphic collider enters this trigger.
 * From then on, Update forces the character into the Dragged state with Panic 3 every frame. It
 * runs up to four movement phases separated by three pauses, and each phase accelerates the player
 * leftward, shakes the camera and spawns one drag sound. When Time4 reaches zero, it tears down
 * the effects, either hands control back or starts the AfterDrag cutscene, and deactivates its own
 * object.
 */
using UnityEngine;

public class Dragged : MonoBehaviour {
	
	public bool Glitch;
	public bool IncreasePanic;
	
	public GameObject DragSFX;
	
	public int DragLimit;
	public int CurrentDrag;
	public bool Started;
	
	public GameObject Player;
	public GameObject PlayerCollider;
	
	/// <summary>
	/// Durations in seconds of the four movement phases; each one counts down to zero while its
	/// phase runs.
	/// </summary>
	public float Time1;
	public float Time2;
	public float Time3;
	public float Time4;
	
	public float Pause1;
	public float Pause2;
	public float Pause3;
	
	/// <summary>
	/// Per-second increase of each phase's speed; Speed1 to Speed4 hold the starting speeds and
	/// grow in place.
	/// </summary>
	public float Accel1;
	public float Accel2;
	public float Accel3;
	public float Accel4;
	
	public float Speed1;
	public float Speed2;
	public float Speed3;
	public float Speed4;
	
	public bool Initiated;
	
	public GameObject MainCamera;
	
	public bool FirstDrag;
	
	private bool SFX1Spawned;
	private bool SFX2Spawned;
	private bool SFX3Spawned;
	private bool SFX4Spawned;
	
	public GameObject DragLoop; 
	public GameObject SpawnedMusic;
	
	public GameObject TurnOnObject;
	
	
	/// <summary>
	/// 0 returns the player to Idle with movement allowed, 1 starts the AfterDrag cutscene, and any
	/// other value only deactivates this object.
	/// </summary>
	public int CutsceneID;
	
	
	
	/// <summary>
	/// Fills Player and PlayerCollider by tag, but only when they were not assigned in the
	/// inspector.
	/// </summary>
	void Awake()
	{
	    
		if (Player == null)
		{
	        Player = GameObject.FindGameObjectWithTag("Player");
		}
		if (PlayerCollider == null)
		{
			PlayerCollider = GameObject.FindGameObjectWithTag("ClaireGraphic");
		}
	}
	
	
	void Start()
	{
		Started = false;
	}
	
	void OnCollisionEnter()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == PlayerCollider)
		{
			Started = true;
		}
	}
	
	void StartDrag()
	{
		// StartDrag is called every frame, but the Dragged state and the crawl texture are set
		// only once, guarded by Initiated.
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().enabled = false;
		}
		
		if (Initiated == false)
		{
			Player.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Dragged;
			Player.GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().crawl_F1[0];
			Initiated = true;
		}
	}
	
	void Update()
	{
		if (Started)
		{
			if (Glitch == true)
			{
				Player.GetComponent<MainCharacter>().GlitchCamera.SetActive(true);
			}
			
			Player.GetComponent<MainCharacter>().Panic = 3;
			
			StartDrag();
			
			Player.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Dragged;
			
			Player.GetComponent<ClaireAnim>().Flip = false;
			Player.GetComponent<ClaireAnim>().AnimState = 0;
			
			// The else-if chain advances exactly one phase per frame, and any Time or Pause at
			// zero or below is skipped. With Speed1 2, Accel1 4 and Time1 1, speed rises to about
			// 6 and the player moves about 4 units along local left.
			if (Time1 > 0)
			{
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = Time1 / 2;
				Speed1 += Accel1 * Time.deltaTime;
				Time1 -= Time.deltaTime;
				Player.transform.Translate(Vector3.left * Speed1 * Time.deltaTime);
				if (TurnOnObject != null)
				{
					TurnOnObject.SetActiveRecursively(true);
				}
				
				// This decrement runs before the first-frame reset below, so WhiteTimer starts at
				// 1.5 and then drops by 5 per second, reaching zero after about 0.3 s.
				MainCamera.GetComponent<CameraShake>().WhiteTimer -= (5 * Time.deltaTime);
				
				if (SFX1Spawned == false)
				{
					MainCamera.GetComponent<CameraShake>().WhiteTimer = 1.5f;
					GameObject newSound = Instantiate(DragLoop, Player.transform.position, Player.transform.rotation) as GameObject;
			        newSound.transform.parent = Player.transform;
					SpawnedMusic = newSound;
					// The loop is also stored on the Cutscene component so that code can reach it.
					Player.GetComponent<Cutscene>().SpawnedMusic = newSound;
					SFX1Spawned = true;
					
					GameObject DragSnd = Instantiate(DragSFX, Player.transform.position, Player.transform.rotation) as GameObject;
					DragSnd.transform.parent = Player.transform;
					DragSnd.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
					DragSnd.GetComponent<AudioSource>().volume *= Random.Range(0.95f, 1.05f);
				}
			}
			else if (Pause1 > 0)
			{
				Pause1 -= Time.deltaTime;
			}
			else if (Time2 > 0)
			{
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = Time2 / 2;
				Speed2 += Accel2 * Time.deltaTime;
				Time2 -= Time.deltaTime;
				Player.transform.Translate(Vector3.left * Speed2 * Time.deltaTime);
				if (SFX2Spawned == false)
				{
					SFX2Spawned = true;
					GameObject DragSnd = Instantiate(DragSFX, Player.transform.position, Player.transform.rotation) as GameObject;
					DragSnd.transform.parent = Player.transform;
					DragSnd.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
					DragSnd.GetComponent<AudioSource>().volume *= Random.Range(0.95f, 1.05f);
				}
			}
			else if (Pause2 > 0)
			{
				Pause2 -= Time.deltaTime;
			}
			else if (Time3 > 0)
			{
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = Time3 / 2;
				Speed3 += Accel3 * Time.deltaTime;
				Time3 -= Time.deltaTime;
				Player.transform.Translate(Vector3.left * Speed3 * Time.deltaTime);
				if (SFX3Spawned == false)
				{
					SFX3Spawned = true;
					GameObject DragSnd = Instantiate(DragSFX, Player.transform.position, Player.transform.rotation) as GameObject;
					DragSnd.transform.parent = Player.transform;
					DragSnd.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
					DragSnd.GetComponent<AudioSource>().volume *= Random.Range(0.95f, 1.05f);
				}
			}
			else if (Pause3 > 0)
			{
				Pause3 -= Time.deltaTime;
			}
			else if (Time4 > 0)
			{
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = Time4 / 2;
				Speed4 += Accel4 * Time.deltaTime;
				Time4 -= Time.deltaTime;
				Player.transform.Translate(Vector3.left * Speed4 * Time.deltaTime);
				if (SFX4Spawned == false)
				{
					SFX4Spawned = true;
					GameObject DragSnd = Instantiate(DragSFX, Player.transform.position, Player.transform.rotation) as GameObject;
					DragSnd.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
					DragSnd.GetComponent<AudioSource>().volume *= Random.Range(0.95f, 1.05f);
					DragSnd.transform.parent = Player.transform;
				}
			}
		}
		
		// This check sits outside the Started block, so it fires whenever Time4 is at or below
		// zero, including before the trigger if Time4 is set that way.
		if (Time4 <= 0)
		{
			if (Glitch == true)
			{
			    Player.GetComponent<MainCharacter>().GlitchCamera.SetActive(false);
			}
			if (TurnOnObject != null)
			{
				TurnOnObject.SetActiveRecursively(false);
			}
			Destroy(SpawnedMusic);
			
			if (CutsceneID == 0)
			{
				Player.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
				Player.GetComponent<MainCharacter>().CanMove = true;
				Player.GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().idle_F1[0];
			}
			
			if (CutsceneID == 1)
			{
				Player.GetComponent<Cutscene>().CutsceneRunning = true;
			  	Player.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.AfterDrag;
			}
			
			gameObject.SetActiveRecursively(false);
		}
	}
}
