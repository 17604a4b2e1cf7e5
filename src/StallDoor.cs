/*
 * Toggles a door or chest when the MainCharacter object is within OpenDistance and presses its
 * interact key or controller button. The starting state is read from the renderer's material, each
 * change swaps the material and spawns a sound parented to the character, and a ContainerObject is
 * shown while open and hidden while closed. Opening a container, or any opening with RunOnce,
 * stops the component. The shared interact HUD shows only while the door can still be used, with
 * Area marking that this door turned it on.
 */
using UnityEngine;

public class StallDoor : MonoBehaviour {

	public float OpenDistance = 2f;
	public Material OpenDoor;
	public Material ClosedDoor;
	public bool Open;
	public GameObject Claire;
	public GameObject SFXOpen;
	public GameObject SFXClose;
	
	public bool Area;
	private bool HUDActive;
	
	private Vector3 HUDPosition;
	
	public float PlayerDistance;
	//used for chests
	
	public GameObject ContainerObject;
	
	public bool RunOnce;

	/// <summary>
	/// Open is taken from sharedMaterial, so the renderer must start with one of the two materials;
	/// any other leaves Open false. The HUD position uses the character's z as read here.
	/// </summary>
	void Awake()
	{
		OpenDistance = 2f;
		if (renderer.sharedMaterial == OpenDoor)
		{
			Open = true;
		}
		
		if (renderer.sharedMaterial == ClosedDoor)
		{
			Open = false;
		}
		
		//set up HUD position and objects
		HUDPosition = new Vector3(transform.position.x + 0.5f, transform.position.y + 2f, Claire.transform.position.z);
	}

	// Use this for initialization
	void Start () 
	{
	 
	}
	
	void openStall()
	{
		if (Open)
		{
			
			Debug.Log("关闭摊位:" + gameObject.name);
			
			Open = false;
		
			gameObject.renderer.material = ClosedDoor;
			
			if (SFXClose != null)
			{
				GameObject CloseSound = Instantiate(SFXClose, transform.position, transform.rotation) as GameObject;
				
				CloseSound.transform.parent = Claire.transform;
				
				CloseSound.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
			}
			
			if (ContainerObject != null)
			{
				ContainerObject.SetActive(false);
			}
			
		}
		
		else if (Open == false)
		{
		
			// With RunOnce the component stops after this opening, so a later key press never
			// closes it again.
			if (RunOnce)
			{
				enabled = false;
			}
			
			Debug.Log("打开摊位:" + gameObject.name);
			
			Open = true;
			
			gameObject.renderer.material = OpenDoor;
			
			if (SFXOpen != null)
			{
				GameObject OpenSound = Instantiate(SFXOpen, transform.position, transform.rotation) as GameObject;
				
				OpenSound.transform.parent = Claire.transform;
				
				OpenSound.GetComponent<AudioSource>().pitch = Random.Range(0.95f, 1.05f);
			}
			
			if (ContainerObject != null)
			{
				ContainerObject.SetActive(true);
				enabled = false;
			}
		
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		PlayerDistance = Vector3.Distance(Claire.transform.position, transform.position);
	
		if (PlayerDistance > OpenDistance && Area == true)
		{
			
			Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
			
			HUDActive = false;
			Area = false;
			
		}
		
		if (PlayerDistance <= OpenDistance)
		{
			
			// For a container only a closed one can be toggled, so an opened chest is never closed
			// by the key.
			if ((Input.GetKeyDown(Claire.GetComponent<MainCharacter>().main.KeyInteract) || ((Input.GetKeyDown(Claire.GetComponent<MainCharacter>().main.Controller_Interact))) && ( ContainerObject == null || ( ContainerObject != null && Open == false ) )))
			{
				openStall();
			}
			
			// The HUD shows only while the door can still be used; the opening that disables
			// this component hides it, as Update no longer runs to hide it on leaving range.
			if (enabled && (ContainerObject == null || (ContainerObject != null && Open == false)))
			{
				Area = true;
				
				HUDActive = true;
				
				Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
				Claire.GetComponent<MainCharacter>().InteractHUD.transform.position = HUDPosition;
			}
			else if (Area)
			{
				Claire.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
				HUDActive = false;
				Area = false;
			}
			
		
		}
	}
}
