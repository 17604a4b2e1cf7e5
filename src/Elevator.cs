/*
 * Drives an elevator between levels 1 to 3 with a switch and a door near the player. Pressing E
 * near the switch while not moving starts the Elevator cutscene; while ElevatorMoving the
 * countdown runs, and on a ride to level 1 the rising water is moved and shown. When the countdown
 * reaches zero the arrival step sets CurrentLevel, teleports Claire and the dog to the matching
 * door exit, can change music and ambience, and resets the countdown to 3. Each frame TeleportTo
 * is also copied to Cutscene.ElevatorLevel.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

	public float SwitchDistance;
	public float DoorDistance;
	public GameObject ElevatorSwitch;
	public GameObject ElevatorDoor;
	public GameObject Claire;
	public bool HitSwitch;
	public bool DoorArea;
	public bool SwitchArea;
	public bool Teleport;
	public int TeleportTo = 3;
	public int ChangeMUsicID;
	public Vector3 TeleportPosition;
	public GameObject DoorExit1, DoorExit2, DoorExit3;
	public bool Teleports;
	
	public GameObject Dog;
	public Vector3 TeleportDog;
	
	public GameObject OpenAudio;
	//shake
	
	public bool Shaking;
	public float ElevatorTimer;
	public int CurrentLevel = 3;
	public int WaterRising;
	public GameObject RisingWater;
	Vector3 WaterSpeed;
	
	public int CutsceneDone;
	public bool ElevatorMoving;
	public int ChangeMusicID;
	public int ChangeAmbienceID;
	
	public Vector3 HUDPosition;
	
	public TextMesh ElevatorText;
	// Use this for initialization
	void Start () {
		ElevatorTimer = 3;
	}
	
	// Update is called once per frame
	void Update () {
		SwitchDistance = Vector3.Distance(Claire.transform.position, ElevatorSwitch.transform.position);
		DoorDistance = Vector3.Distance(Claire.transform.position, ElevatorDoor.transform.position);
		
		ElevatorText.text = "" + CurrentLevel;
		
		//move the elevator
		if(ElevatorMoving) {
			ElevatorTimer -= Time.deltaTime;
			
			//basement, water rising
			if(TeleportTo == 1) {
				if(WaterRising == -1) {
					WaterRising = 0;
				}
				// Water only moves once 10 seconds or fewer remain; with the start value of 3 it
				// moves from the first frame of the ride.
				if(WaterRising == 0 && ElevatorTimer <= 10) {
					//elevator moves up
					if(ElevatorTimer > 4) {
						// Above 4 seconds left the water moves by -0.75 per second on z, then by
						// +1.08.
						WaterSpeed = new Vector3(0, 0, -0.75f);
					}
					
					//elevator moves down, and water speeds up
					if(ElevatorTimer <= 4) {
						WaterSpeed = new Vector3(0, 0, 1.08f);
					}
					RisingWater.transform.Translate(WaterSpeed * Time.deltaTime);
					RisingWater.SetActiveRecursively(true);
					
					// Stopping here at zero lets the arrival step below run on this same frame.
					if(ElevatorTimer <= 0) {
						ElevatorMoving = false;
					}
					
					
				}
			}
			
		}
		
		
		// Sits outside the ElevatorMoving check; the arrival below sets the countdown back, so it
		// teleports once per ride.
		if(ElevatorTimer <= 0) {
			Teleports = true;
		}
		Claire.GetComponent<Cutscene>().ElevatorLevel = TeleportTo;
		
		if(Teleports) {
			Teleports = false;
			ElevatorMoving = false;
			ElevatorTimer = 3;
			CurrentLevel = TeleportTo;
			
			if(TeleportTo == 1) {
				
				TeleportPosition = DoorExit1.transform.position;
				//teleport player
				TeleportPosition.y = 0;
				TeleportPosition.z = 1.5f;
				
				TeleportDog = TeleportPosition;
				TeleportDog.x += 1;
				TeleportDog.z = 0.65f;
			}
			
			if(TeleportTo == 2) {
				
				TeleportPosition = DoorExit2.transform.position;
				TeleportPosition.y = 0;
				TeleportPosition.z = 1.5f;
				
				TeleportDog = TeleportPosition;
				TeleportDog.x += 1;
				TeleportDog.z = 0.65f;
			}
			
			if(TeleportTo == 3) {
				
				TeleportPosition = DoorExit3.transform.position;
				TeleportPosition.y = 0;
				TeleportPosition.z = 1.5f;
				
				TeleportDog = TeleportPosition;
				TeleportDog.x += 1;
				TeleportDog.z = 0.65f;		
			}
			
			
			Teleports = false;
			// A ChangeMusicID of 0 leaves the current music and ambience as they are.
			if(ChangeMusicID != 0) {
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ChangeMusicID = ChangeMusicID;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ChangeAmbienceID = ChangeAmbienceID;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ChangeMusic();
				
				
			}
			
			
			Claire.GetComponent<MainCharacter>().IdleTimer = 0;
			Claire.transform.position = TeleportPosition;
			Dog.transform.position = TeleportDog;
			
			if(OpenAudio != null) {
				GameObject sound = Instantiate(OpenAudio, Claire.transform.position, transform.rotation) as GameObject;
			}
		}
		
		
		if(DoorDistance > 2) {
			DoorArea = false;
		}
		//press E to open door
		if(DoorDistance <= 2 && !ElevatorMoving) {
			DoorArea = true;
			if(Input.GetKeyDown(KeyCode.E)) {
				Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			}
			
			Claire.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
		}
		
		if(SwitchDistance > 2) {
			SwitchArea = false;
		}
		//press E to press switch
		if(SwitchDistance <= 2 && !ElevatorMoving) {
			SwitchArea = true;
			if(Input.GetKeyDown(KeyCode.E)) {
				HitSwitch = true;
			}
			Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			Claire.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
		}
		
		//Cutscene when switch is hit
		if(HitSwitch) {
			Claire.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.Elevator;
			Claire.GetComponent<Cutscene>().CutsceneRunning = true;
			HitSwitch = false;
		}
	}
}
