/*
 * Lets the player hide inside an object and come out again. Within ActivateDistance and not
 * pushing an object, pressing E or a pending ForceHide hides the player: their graphic is turned
 * off, movement stopped, and they are snapped to the spot's x. While hiding, E calls Unhide, which
 * restores the hoodie graphic, movement, idle state and the dog. OpenTimer shows the open texture
 * for 0.2 seconds after each open or close.
 */
using UnityEngine;

public class HidingSpot : MonoBehaviour {
	
	public GameObject Player;
	public float PlayerDistance;
	public float ActivateDistance = 2;
	public GameObject HideHUD;
	public bool Hiding;
	public GameObject SoundObject;
	
	public bool Area;
	Vector3 HUDVector;
	bool firstSound;
	public Texture HidingOpen;
	public Texture StartTexture;
	float OpenTimer;
	public bool forceHide;
	// Use this for initialization
	void Awake () {
		// The texture present at Awake is kept as the closed look that CheckAnim puts back.
		StartTexture = renderer.material.mainTexture;
		if(HideHUD == null) {
			HideHUD = Player.GetComponent<MainCharacter>().InteractHUD;
		}
		// The HUD position is fixed once here: 0.5 right of and 2 above the spot, at the player's
		// starting depth.
		HUDVector = new Vector3(transform.position.x+0.5f, transform.position.y+2, Player.transform.position.z);
	}
	
	void Start () {
		
	}
	
	public void Unhide () {
		OpenTimer = 0.2f;
		Player.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Hoodie;
		Area = false;
		Hiding = false;
		Player.GetComponent<MainCharacter>().Dog.GetComponent<Dog>().IdleDistance = 5.5f;
		Player.GetComponent<MainCharacter>().Dog.SetActive(true);
		Player.GetComponent<MainCharacter>().Dog.transform.position = new Vector3(transform.position.x, Player.GetComponent<MainCharacter>().Dog.transform.position.y, Player.GetComponent<MainCharacter>().Dog.transform.position.z);
		Player.GetComponent<MainCharacter>().Hiding = false;
		Player.GetComponent<MainCharacter>().CanMove = true;
		Player.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
		GameObject sound = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;
		
	}
	
	
	public void ForceHide () {
		forceHide = true;
	}
	
	
	void CheckAnim() {
		OpenTimer = Mathf.Clamp(OpenTimer - Time.deltaTime, 0, 1);
		if(OpenTimer > 0) {
			renderer.material.mainTexture = HidingOpen;
		}
		if(OpenTimer <= 0) {
			renderer.material.mainTexture = StartTexture;
		}
	}
	
	// Update is called once per frame
	void Update () {
		CheckAnim();
		PlayerDistance =  Vector3.Distance(transform.position, Player.transform.position);
		if(Area && PlayerDistance <= ActivateDistance) {
			HideHUD.SetActiveRecursively(true);
			HideHUD.transform.position = HUDVector;
		}
		
		if(Hiding) {
			Player.GetComponent<MainCharacter>().Dog.GetComponent<Dog>().IdleTimer = 0;
			
			// While hidden, the dog coming within 3.2 of the player is switched off with the open
			// texture and sound; Unhide turns it back on at the spot's x.
			if(Player.GetComponent<MainCharacter>().Dog.GetComponent<Dog>().PlayerDistance <= 3.2f && Player.GetComponent<MainCharacter>().Dog.activeSelf) {
				OpenTimer = 0.2f;
				GameObject openSound = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;
				Player.GetComponent<MainCharacter>().Dog.SetActive(false);
			}
			
			if (Input.GetKeyDown(KeyCode.E) ) {
				Unhide ();
			}
		}
		
		
		
		else if(PlayerDistance <= ActivateDistance && !Hiding && Player.GetComponent<MainCharacter>().MoveObject == null || forceHide) {
			Area = true;
			
			if (Input.GetKeyDown(KeyCode.E) || forceHide) {
				forceHide = false;
				OpenTimer = 0.2f;
				Player.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.None;
				Hiding = true;
				Player.GetComponent<MainCharacter>().Dog.GetComponent<Dog>().IdleDistance = 1;
				Player.transform.position = new Vector3(transform.position.x, Player.transform.position.y, Player.transform.position.z);
				
				Player.GetComponent<MainCharacter>().Hiding = true;
				Player.GetComponent<MainCharacter>().CanMove = false;
				GameObject hideSound = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;
				
			}
		} 
	}
}
