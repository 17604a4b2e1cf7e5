using UnityEngine;

/// <summary>
/// A pickup or container that Claire opens with E when close. ContainerID indexes the save arrays,
/// and for notes it is also the note number.
/// </summary>
public class ItemContainer : MonoBehaviour
{
	public ItemType itemType;

	public int ContainerID;
	public bool Note;
	public float OpenDistance = 2;
	public bool Open;
	public GameObject Item;
	public GameObject ItemGraphic;
	public int ItemID;
	public int Count;
	public Material Opened;
	public Material Closed;
	public GameObject Claire;
	public GameObject Map;
	public float Distance;
	public TextMesh ItemText;
	public string ItemDescription;
	
	//Item Pickup Sequence
	public int FreeSlot;
	public bool SlotFound;
	public int invNumb;
	private bool TimerText;
	public float TextTimer;
	
	//Enable Object
	public GameObject EnableObject;
	
	//Temporary Values
	private int slotIndex;
	
	//Item types
	public enum ItemType
	{
		//Quickslot items
		Battery,
		Flares,
		Flashbang,
		Lockpick,

		//Consumables
		CaffeineFreeSoda,
		HappySunCola,
		GreenTea,
		HappySunColaExtreme,
		WarmCoffee,
		CaffeinePills,
		HardCandy,
		SqueekToy,
		Lighter,
		Flashlight,
		Crowbar,
		Rope,
		Radio,
				
		PartyKey,
		Locket,
		DoctorKey,
		Heart,
		Note,
		
		CustomItem1,
		CustomItem2,
		CustomItem3,
		CustomItem4
	};
	
	// Use this for initialization
	void Start () 
	{
		//Should allow the game to automatically get Claire for ease of sharing these items.
		if (Claire == null)
		{
			// Map must be assigned whenever Claire is left empty, or this line throws.
			Claire = Map.GetComponent<WorldData>().Claire;
		}

		//If item has been used, destroy it.
		if(Note == true && Claire.GetComponent<SaveData>().NoteStatus[ContainerID] == 1)
		{
			// Destroy takes effect at the end of the frame, so the rest of Start still runs.
			Destroy(gameObject);
		}
		
		if(Note == false && Claire.GetComponent<SaveData>().ItemStatus[ContainerID] == 1)
		{
			Destroy(gameObject);
		}
		
		// ItemID is the enum's position, so inserting or reordering ItemType entries changes the
		// ids stored in InvID.
		ItemID = (int)itemType;
		
		// When Item is this object itself, its material is left alone. Otherwise the material
		// matches Open.
		if(Item != gameObject)
		{
			if(Open == true)
			{
				renderer.material = Opened;
				
			}
			if(Open == false)
			{
				renderer.material = Closed;
			}
		}

		// Types with no case here keep the description set in the inspector.
		switch(itemType)
		{
			case ItemType.Lockpick: ItemDescription = "Lockpick";
				break;
			case ItemType.Battery: ItemDescription = "麦克赛尔电池 ";
				break;
			case ItemType.Flares: ItemDescription = "手持燃烧棒";
				break;
			case ItemType.Flashbang: ItemDescription = "Flashbang";
				break;
			case ItemType.CaffeineFreeSoda: ItemDescription = "零点可乐";
				break;
			case ItemType.HappySunCola: ItemDescription = "喜阳阳可乐 ";
				break;
			case ItemType.GreenTea: ItemDescription = "绿茶 ";
				break;
			case ItemType.HappySunColaExtreme: ItemDescription = "喜阳阳X-Treme";
				break;
			case ItemType.WarmCoffee: ItemDescription = "温暖的咖啡 ";
				break;
			case ItemType.CaffeinePills: ItemDescription = "咖啡因丸 ";
				break;
			case ItemType.HardCandy: ItemDescription = "硬糖 ";
				break;
			case ItemType.SqueekToy: ItemDescription = "Squeek玩具 ";
				break;
			case ItemType.Lighter: ItemDescription = "打火机 ";
				break;
			case ItemType.Flashlight: ItemDescription = "工业手电筒 ";
				break;
			case ItemType.Rope: ItemDescription = "Rope";
				break;
			case ItemType.Radio: ItemDescription = "小广播 ";
				break;
			case ItemType.PartyKey: ItemDescription = "宴会厅钥匙 ";
				break;
			case ItemType.Locket: ItemDescription = "黄金小盒 ";
				break;
			case ItemType.DoctorKey: ItemDescription = "医生的钥匙卡 ";
				break;
			case ItemType.Heart: ItemDescription = "广口瓶中的心脏";
				break;
			case ItemType.Note: ItemDescription = "Note";
				break;
		}	
	}
	
	//Item Update
	void GetItem ()
	{
		Debug.Log ("获取物品");
		
		//Pick up Note
		if (Note == true)
		{
			ItemText.text = "克莱尔：我发现了一张纸条。 ";
			GameObject NoteNotice =  GameObject.Instantiate(Claire.GetComponent<MainCharacter>().ItemNote, Claire.transform.position, Claire.transform.rotation) as GameObject;
			NoteNotice.transform.parent = Claire.transform;
			// NoteID must be set before LoadNote is called.
			Claire.GetComponent<Notes>().NoteID = ContainerID;
			Claire.GetComponent<Notes>().LoadNote();
			Claire.GetComponent<MainCharacter>().Notes[ContainerID] = 1;

			ItemID = 0;
			
			Claire.GetComponent<Cutscene>().DialogueTimer = 2.5f;
			Claire.GetComponent<Cutscene>().OtherDialogue = true;
			
			// Storing 1 makes Start destroy this note the next time it loads.
			Claire.GetComponent<SaveData>().NoteStatus[ContainerID] = 1;
			
			if (Item != null)
			{
				Destroy (Item);
			}
		}
		//Pick up Item
		else if (Note == false)
		{
			// The free-slot check also runs for batteries, flares and flashbangs, so these fail
			// too when the inventory is full.
			CheckFreeSlot ();

			//If no slot is free, play sound cue, and show message
			if (FreeSlot == -1)
			{
				GameObject ItemNotice =  GameObject.Instantiate(Claire.GetComponent<MainCharacter>().ItemFail, Claire.transform.position, Claire.transform.rotation) as GameObject;
				ItemNotice.transform.parent = Claire.transform;
				
				
				Debug.Log ("物品栏已满 ");
				ItemText.text = "克莱尔：我的物品栏已满。 ";

				Claire.GetComponent<Cutscene>().DialogueTimer = 2.5f;
				Claire.GetComponent<Cutscene>().OtherDialogue = true;
			}
			
			//If at least 1 slot is free, proceed to collect item.
			else if (FreeSlot != -1)
			{
				GameObject ItemNotice =  GameObject.Instantiate(Claire.GetComponent<MainCharacter>().ItemGet, Claire.transform.position, Claire.transform.rotation) as GameObject;
				ItemNotice.transform.parent = Claire.transform;

				Debug.Log ("发现物品 ");
				ItemText.text = "克莱尔：我发现了一个 " + ItemDescription + ".";
				if(EnableObject != null)
				{
					EnableObject.SetActive(true);
				}

				Claire.GetComponent<Cutscene>().DialogueTimer = 2.5f;
				Claire.GetComponent<Cutscene>().OtherDialogue = true;		
				
				//Insert Item ID
				if (itemType == ItemType.Battery)
				{
					Claire.GetComponent<MainCharacter>().Batteries += 1;
				}
				
				if (itemType == ItemType.Flares)
				{
					Claire.GetComponent<MainCharacter>().LightAmmo += 1;
				}
				
				if (itemType == ItemType.Flashbang)
				{
					Claire.GetComponent<MainCharacter>().LightAmmo2 += 1;
				}
				
				// Quickslot items only raise their counters. Every other type takes the free slot
				// with its ID and Count.
				if (itemType != ItemType.Battery && itemType != ItemType.Flares && itemType != ItemType.Flashbang)
				{
					Claire.GetComponent<MainCharacter>().InvID[FreeSlot] = ItemID;
					Claire.GetComponent<MainCharacter>().InvCount[FreeSlot] = Count;
				}
				
				// This is stored only on a successful pickup, so an item left behind by a full
				// inventory can still be collected later.
				Claire.GetComponent<SaveData>().ItemStatus[ContainerID] = 1;
				
				//Destroy the item after pickup
				ItemID = 0;
				if (Item != null)
				{
					Destroy (Item);
				}
			}
		}
		
		// Runs on every path, including a full inventory.
		Claire.GetComponent<MainCharacter>().UpdateInventory();
	}
	
	//Check for Inventory Slots
	void CheckFreeSlot ()
	{
		// FreeSlot is the first InvID entry equal to -1, and stays -1 if there is none. For
		// example, InvID {3,-1,-1} gives FreeSlot 1.
		SlotFound = false;
		FreeSlot = -1;
		slotIndex = -1;
		
		foreach (int InvID in Claire.GetComponent<MainCharacter>().InvID)
		{
			slotIndex++;

			if (InvID == -1 && SlotFound == false)
			{
				FreeSlot = slotIndex;
				SlotFound = true;
			}	
		}
	}
		
	//Opens the storage object
	void OpenContainer()
	{
		//Gets the item if the object has no material differentiator
		if(Opened == null)
		{
			// With no Opened material, every press picks the item up directly.
			GetItem ();
		}
		else if(Opened != null)
		{
			//If item is open, switch to Closed Material
			if(Open == true)
			{
				//Switches Material
				if(Closed != null)
				{
					renderer.material = Closed;
				}
				
				//Closes item
				Open = false;
				
				if(Item != null)
				{
					//Hides the item
					Item.SetActive(false);
				}
			}
			
			//If item is closed, open it
			else if(Open == false)
			{
				//Switches Material
				if(Opened != null)
				{
					renderer.material = Opened;
				}
				
				//opens item
				Open = true;
				
				if(Item != null)
				{
					//Shows the item
					Item.SetActive(true);
				}
				
				// Only the press that sets Open to true picks up, and only while the item is not yet
				// taken, so every other press just hides or shows the item.
				if((Note ? Claire.GetComponent<SaveData>().NoteStatus[ContainerID] : Claire.GetComponent<SaveData>().ItemStatus[ContainerID]) != 1)
				{
					GetItem ();
				}
			}
		}		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// TextTimer is kept between 0 and 2; a value of 5 becomes 2 on the next frame.
		TextTimer = Mathf.Clamp (TextTimer - Time.deltaTime, 0, 2);
		if (TextTimer <= 0 && ItemText.text == "物品栏已满。 ")
		{
			ItemText.text = string.Empty;
		}	
		if (TextTimer <= 0 && TimerText == true)
		{
			ItemText.text = string.Empty;
			TimerText = false;
		}
		
		//Find distance between Claire and item
		Distance = Vector3.Distance (Claire.transform.position, this.transform.position);

		//Item gets
		if (Distance <= OpenDistance)
		{
			// E counts only within OpenDistance, which defaults to 2 units.
			if (Input.GetKeyDown (KeyCode.E))
			{
				OpenContainer();
			}
		}
	}
}
