/*
 * Makes a world pickup the player collects by pressing E when close enough. Update measures the
 * distance to the object tagged Player, which Awake finds. It shows the shared interact HUD within
 * OpenDistance and hides it between OpenDistance and 5 units. TakeItem adds the contents to
 * MainCharacter, handles a special flashlight pickup with dialogue, hides the HUD and destroys the
 * object.
 */
using UnityEngine;

public class Container : MonoBehaviour {
	
	public bool Opened;
	public bool Taken;
	public float OpenDistance;
	public float PlayerDistance;
	public GameObject Player;
	
	public int ItemID; // Lockpick, healthkit, etc
	public int ItemCount;
	public bool SpecialItem;
	public int SpecialItemID; // Clues, Interactables, Hedon, etc
	
	void Awake()
	{
		// Done in Awake so Player is set before the first Update; it needs an object tagged Player
		// in the scene.
		Player = GameObject.FindGameObjectWithTag("Player");
	}

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// ItemID 1 adds ItemCount lockpicks; SpecialItemID 1 adds 2 lockpicks, switches the flashlight
	/// on, shows the dialogue line and extends the dialogue timer by 3.
	/// </summary>
	void TakeItem()
	{
		if (ItemID == 1)
		{
			Player.GetComponent<MainCharacter>().Lockpicks += ItemCount;
		}
		
		if (SpecialItemID == 1)
		{
			Player.GetComponent<MainCharacter>().Lockpicks += 2;
			Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：好极了。手电筒。还能用，还有几枚别针。 \n 这些能用来撬锁。";
			Player.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.Flashlight;
			Player.GetComponent<MainCharacter>().HasFlashlight = true;
			Player.GetComponent<MainCharacter>().FlashlightOn = true;
			
			Player.GetComponent<Cutscene>().StartTimer();
			Player.GetComponent<Cutscene>().DialogueTimer += 3;
		}
		
		
		Destroy(GetComponent<Container>());
		// Hidden here because Update will not run again on the destroyed object to hide it.
		Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
		ItemCount = 0;
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		PlayerDistance = Vector3.Distance(transform.position,Player.transform.position);
		if (PlayerDistance < OpenDistance)
		{			
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			if (Input.GetKeyDown (KeyCode.E))
			{
				TakeItem();
			}
		}
		// Hiding only up to 5 units lets this pickup clear the HUD as the player steps away,
		// without distant pickups turning it off; at exactly OpenDistance neither branch runs.
		if (PlayerDistance > OpenDistance)
		if (PlayerDistance <= 5)
		{
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
		}
	
	}
}
