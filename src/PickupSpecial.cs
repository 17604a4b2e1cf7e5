/*
 * Lets the player take a special item by pressing E within UseDistance. The shared InteractHUD
 * prompt is shown at HUDPosition while in range and hidden on leaving. SpecialID -1 gives the
 * lighter and makes it the current light, while SpecialID 0 removes this component and starts the
 * hospital flashlight cutscene. Triggered keeps the prompt and pickup from repeating.
 */
using UnityEngine;

public class PickupSpecial : MonoBehaviour {

	public int SpecialID; // ID for specified specials
	public GameObject Player; // Player
	public float PlayerDistance;
	public bool Area;
	public float UseDistance;
	public GameObject DestroyObject;
	public Vector3 HUDPosition;
	public GameObject TurnOffObject; // Object to turn off
	
	private bool Triggered;
	
		
	public GameObject OpenSound;
	
	void Awake () {
		// This is forced to 3 units whatever the Inspector holds.
		UseDistance = 3.0f;
		// Find player if not defined
		if ( Player == null ) {
			
			Player = GameObject.FindGameObjectWithTag("Player");
			
		}

		// Turn off this object if we already have item from different source, making sure we don't get dupes of things
		if ( SpecialID == -1 && Player.GetComponent<MainCharacter>().HasLighter) {

			TurnOffObject.SetActiveRecursively(false);

		}
		
	
	
	}
	
	// Use this for initialization
	void Start () {
// The prompt sits at this item's x with fixed y 4 and z 5, so an item at x 12 puts it at (12, 4,
// 5).
HUDPosition = new Vector3( this.transform.position.x, 4, 5);
	}
	

	void Update () {

		
		
		PlayerDistance = Vector3.Distance( this.transform.position, Player.transform.position );
		
		// Area records that this item showed the prompt, so leaving hides the prompt only once
		// rather than every frame.
		if ( PlayerDistance  > UseDistance && Area) {
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
			Area = false;
		}
		else if ( PlayerDistance <  UseDistance && !Triggered  ) {
			Area = true;
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			Player.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
			
		
			if ( Input.GetKeyDown( KeyCode.E) ) {
				Triggered = true;
				
				if ( OpenSound != null )
						{
            				GameObject sound = Instantiate( OpenSound, transform.position, transform.rotation ) as GameObject;
						}
						
						
				// Lighter
				if ( SpecialID == -1 ) {
				
					Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：一个打火机。目前应该有用。";
				Player.GetComponent<Cutscene>().StartTimer();
				Player.GetComponent<MainCharacter>().HasLighter = true;
				Player.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.Lighter;
				Player.GetComponent<MainCharacter>().FlashlightOn = true;
				Player.GetComponent<Cutscene>().CutsceneRunning = true;
				Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
					if ( TurnOffObject != null ) {

					TurnOffObject.SetActiveRecursively(false);

					}
				// Disabling stops Update, so the lighter can be taken only once.
				enabled = false;
				}
				
			if ( SpecialID == 0) {
				// The removal happens after this frame's updates, so the lines below still run
				// now.
				Destroy( this.GetComponent<PickupSpecial>());
				
				Player.GetComponent<Cutscene>().DialogueNumber = 00;
				Player.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Flashlight;
				Player.GetComponent<Cutscene>().CutsceneRunning = true;
				enabled = false;
			}
				
			}
			
		}
		
		
		
	}
}
