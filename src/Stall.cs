/*
 * Lets the player use this object when within OpenDistance: nearby, the shared interact HUD is
 * shown at a fixed point, and pressing E either teleports the player to TeleportPosition or flips
 * DoorOpen. Area records that this object turned the HUD on, so it is hidden once on leaving.
 */
using UnityEngine;

public class Stall : MonoBehaviour {

	public float OpenDistance = 3;
	public float PlayerDistance;
	public GameObject Player;
	public bool Teleports;
	public bool DoorOpen;
	public Vector3 TeleportPosition;
	public Vector3 HUDPosition;
	
	public bool Area;

	/// <summary>
	/// The player is found by the "Player" tag, so Update needs such an object in the scene;
	/// OpenDistance is reset to 3 here, overriding any Inspector value.
	/// </summary>
	void Awake()
	{
		OpenDistance = 3f;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Use this for initialization
	void Start () 
	{
		HUDPosition = new Vector3(transform.position.x, 4f, 5f);
	}
	
	void OpenDoor()
	{
		if (Teleports)
		{
			Player.transform.position = TeleportPosition;
		}
		
		if (!Teleports)
		{
			if (DoorOpen == false)
			{
				DoorOpen = true;
			}
			
			else if (DoorOpen == true)
			{
				DoorOpen = false;
			}
		}
		
		
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		PlayerDistance = Vector3.Distance(transform.position, Player.transform.position);
	
		// Area limits this to the first frame out of range, so the HUD is hidden once rather than
		// every frame.
		if (PlayerDistance > OpenDistance && Area == true)
		{
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
			Area = false;
		}
		
		if (PlayerDistance < OpenDistance)
		{
			Area = true;
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			Player.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
			
			if (Input.GetKeyDown(KeyCode.E))
			{
				OpenDoor();
			}
		}
	}
	
}
