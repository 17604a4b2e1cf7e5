/*
 * Moves the MainCharacter object and Dog between two levels when E is pressed within OpenDistance.
 * From a height at or above 0 they go to -6 in the crawling idle state; otherwise they go back to
 * 0 in plain idle, taking this object's x and keeping the current z. The shared interact HUD is
 * shown at a fixed point while in range and hidden once on leaving, with Area marking that this
 * vent turned it on.
 */
using UnityEngine;

public class VentEntrance : MonoBehaviour {

	// Works the same way as the Stall Script, however this causes the player to teleport on key E press
	public float OpenDistance = 5f;
	public GameObject Claire;
	public GameObject Dog;
	public Vector3 TeleportPosition;
	public GameObject OpenAudio;
	public float PlayerDistance;
	public bool Area;
	
	public Vector3 HUDPosition;



	// Use this for initialization
	void Start () 
	{
		// OpenDistance is reset to 5 here, overriding any Inspector value.
		OpenDistance = 5f;
		HUDPosition = new Vector3(transform.position.x, 4f, 5f);
	}
	
	void OpenDoor()
	{
		if (Claire.transform.position.y >= 0)
		{
			TeleportPosition = new Vector3(transform.position.x, -6, Claire.transform.position.z);
			Claire.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.CrawlingIdle;
			Claire.GetComponent<MainCharacter>().GroundLevel = -6f;
		}
		
		else if (Claire.transform.position.y < 0)
		{
			TeleportPosition = new Vector3(transform.position.x, 0, Claire.transform.position.z);
			Claire.GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
			Claire.GetComponent<MainCharacter>().GroundLevel = 0;
		}
		
		Claire.GetComponent<MainCharacter>().IdleTimer = 0f;
		
		Claire.transform.position = TeleportPosition;
		
		// Dog is placed after the character has moved, so both arrive together, and the sound
		// spawns at the new position.
		Dog.transform.position = Claire.transform.position;
		
		GameObject spawn = Instantiate(OpenAudio, Claire.transform.position, transform.rotation) as GameObject;
		
	 }
	
	
	// Update is called once per frame
	void Update () 
	{
		PlayerDistance = Vector3.Distance(transform.position, Claire.transform.position);
	
		if (PlayerDistance > OpenDistance && Area == true)
		{
			
			Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
			Area = false;
			
		}
		
		else if (PlayerDistance < OpenDistance)
		{
			Area = true;
			
			Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			Claire.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
			if (Input.GetKeyDown(KeyCode.E))
			{
				OpenDoor();
			}
		}
	}
	

}
