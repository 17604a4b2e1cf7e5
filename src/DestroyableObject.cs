/*
 * Lets the player push a light box and tracks what blocks it. For Mass at most 1, each frame
 * inside MoveDistance the box registers itself as the MainCharacter's MoveObject, shows the
 * interact HUD beside it and turns teleporting off, and the frame the player leaves undoes these.
 * Collisions with anything but the player mark which side is blocked, and zero Health frees the
 * player's movement on the box's side before destroying it.
 */
using UnityEngine;

public class DestroyableObject : MonoBehaviour {

	public float Health;
	public float Mass;
	
	public GameObject Claire;
	
	public float Distance;
	public float MoveDistance = 2.25f;
	
	public Vector3 HUDPosition;
	
	public bool Area;
	
	public bool CanMoveRight = true;
	public bool CanMoveLeft = true;
	public GameObject ColliderObject;
	// Use this for initialization
	void Start () {
		// Health of zero or below at start is raised to 1 so the box is not destroyed on its first
		// frame.
		if(Health <= 0) {
			Health = 1;
		}
		OldPosition = transform.position;
	}
	
	void OnCollisionEnter(Collision collider) {
		ColliderObject = collider.gameObject;
		if(ColliderObject != Claire && ColliderObject != Claire.GetComponent<MainCharacter>().ClaireCollider) {
			if(ColliderObject.transform.position.x > transform.position.x) {
				CanMoveRight = false;
			}
			if(ColliderObject.transform.position.x < transform.position.x) {
				CanMoveLeft = false;
			}
		}
	}
	
	void OnCollisionExit() {
		CanMoveRight = true;
		CanMoveLeft = true;
		ColliderObject = null;
	}
	
	Vector3 OldPosition;
	// Update is called once per frame
	void Update () {
		//move box
		if(Mass <= 1) {
			Distance = Vector3.Distance(Claire.transform.position, transform.position);
			
			if(Distance > MoveDistance) {
				// Area gates the clean-up to the first frame out of range, so a box the player
				// already left does not keep clearing the MoveObject and HUD.
				if(Area) {
					if(GetComponent<AudioSource>()) {
						GetComponent<AudioSource>().volume = 0;
					}
					Claire.GetComponent<MainCharacter>().CanTeleport = true;
					
					Claire.GetComponent<MainCharacter>().MoveObject = null;
					Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
				}
				Area = false;
				
			}
			
			if(Distance <= MoveDistance) {
				Area = true;
				//MoveSound
				if(transform.position != OldPosition) {
					if(GetComponent<AudioSource>()) {
						GetComponent<AudioSource>().volume = 0.7f*PlayerPrefs.GetFloat("SFXVolume");
					}
				} else if(GetComponent<AudioSource>()) {
					GetComponent<AudioSource>().volume = 0;
				}
				OldPosition = transform.position;
				
				Claire.GetComponent<MainCharacter>().CanTeleport = false;
				
				Claire.GetComponent<MainCharacter>().MoveObject = this.gameObject;
				Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
				HUDPosition = new Vector3(transform.position.x+0.25f, transform.position.y-2, -2.5f);
				Claire.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
			}
			
		}
		
		if(Health <= 0) {
			if(transform.position.x > Claire.transform.position.x) {
				Claire.GetComponent<MainCharacter>().CanMoveRight = true;
			}
			if(transform.position.x < Claire.transform.position.x) {
				Claire.GetComponent<MainCharacter>().CanMoveLeft = true;
			}
			Destroy(gameObject);
		}
	}
}
