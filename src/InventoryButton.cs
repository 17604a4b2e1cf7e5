/*
 * Drives one inventory slot that holds an item number (-1 for empty) and a count, shows the
 * matching icon and text, uses drinks on double click, and moves or swaps items on right click.
 * Hover and press come from the UIButtonColor component on the same object and are polled in
 * Update. Drag state is shared through fields on the character's MainCharacter: the source slot
 * records the item number, slot and texture there. Whichever slot is right-clicked next reads them
 * in EndDrag, then copies the first twelve slots' numbers and counts back into the character's
 * InvID and InvCount lists.
 */
using UnityEngine;

/**
 * 
 * 
 * Use this script for any inventory button slot.  
 * It checks and adjusts graphics and allows
 * for certain functionality.
 * 
 * 
 * 
 */
public class InventoryButton : MonoBehaviour {
	
	/// <summary>
	/// One-based slot number; the code subtracts 1 to index InvButtons, InvID and InvCount.
	/// </summary>
	public int InventoryNumber;
	
	public GameObject Claire;
	/// <summary>
	/// -1 marks an empty slot; 0 to 20 have icons and text, and 4 to 11 can be used.
	/// </summary>
	public int ItemNumber;
	public int ItemCount;
	
	public bool ItemButton;
	
	public GameObject ObjectGraphic;
	public GameObject HoverGraphic;
	
	public GameObject ItemGame;
	public GameObject KeyGame;
		
	public Material Normal;
	public Material Hover;
	public Material Empty;
	
	public bool Hovering;
	public bool Pressed;
	public bool Dragged;
	
	/// <summary>
	/// Click accumulator: each click on a pressed frame adds 0.7, and it decays by 1 per second,
	/// clamped to 0–2. A second click within 0.4 s therefore brings it to at least 1 and counts as
	/// a double click.
	/// </summary>
	public float DoubleClick;

	// Item crap
	public TextMesh ItemDescription;
	public TextMesh ItemName;
	
	public GameObject ItemBackground;
	
	/// <summary>
	/// Filled by ItemData and copied into the labels while the slot is hovered.
	/// </summary>
	public string ItemText;
	public string ItemDes;
	
	
	
	void Start()
	{
		CheckIcons();
	}
	
	void OnMouseEnter()
	{
		// Unity calls this when the pointer enters this object's collider; it fills the labels
		// much as Update does for UIButtonColor hover.
		Debug.Log("鼠标悬停 ");
		HoverGraphic.renderer.material = Hover;
		ItemDescription.text = ItemDes;
		ItemName.text = ItemText;
		ItemData();
	}
	
	///
	///	Time to drag an item
	///
	void DragItem()
	{
		// Only records the drag on the character; this slot keeps its item until a target slot's
		// EndDrag moves it.
		Claire.GetComponent<MainCharacter>().ItemDragged = true;
		Claire.GetComponent<MainCharacter>().DragItemNumber = ItemNumber;
		Claire.GetComponent<MainCharacter>().DragItemSlot = InventoryNumber;
		Claire.GetComponent<MainCharacter>().DragItemTexture = ObjectGraphic.renderer.material.mainTexture;
	}
	
	///
	///	When the player is dragging the item and releasing it
	///	on a new part of the inventory
	///
	void EndDrag()
	{
		// Equal numbers cover a right click back on the source slot, and also a slot holding the
		// same kind of item; both cases only end the drag without moving anything.
		if (ItemNumber == Claire.GetComponent<MainCharacter>().DragItemNumber)
		{
			Dragged = false;
			Claire.GetComponent<MainCharacter>().Dragging = false;
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().Dragged = false;
			Claire.GetComponent<MainCharacter>().ItemDragged = false;
			Claire.GetComponent<MainCharacter>().DragItemNumber = -1;
			Claire.GetComponent<MainCharacter>().DragItemSlot = -1;
		}
		else if (ItemNumber != -1)
		{
			Debug.Log("物品栏没有空，交换 ");
			
			// Swap: the source slot takes this slot's item and this slot takes the dragged one,
			// both with count 1. The icons follow because CheckIcons runs in every slot's Update.
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().ItemNumber = ItemNumber;
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().ItemCount = 1;
			
			ItemNumber = Claire.GetComponent<MainCharacter>().DragItemNumber;
			ItemCount = 1;
			
			Debug.Log("新物品是： " + InventoryNumber);
						
			Claire.GetComponent<MainCharacter>().Dragging = false;
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().Dragged = false;
			Claire.GetComponent<MainCharacter>().ItemDragged = false;
			Claire.GetComponent<MainCharacter>().DragItemNumber = -1;
			Claire.GetComponent<MainCharacter>().DragItemSlot = -1;
			Dragged = false;	
		}
		else if (ItemNumber == -1)
		{			
			Debug.Log("物品栏没有空，交换 ");
			
			// Move into an empty slot: this slot takes the item and its texture, and the source
			// slot is cleared to -1 with count 0.
			ObjectGraphic.renderer.material.mainTexture = Claire.GetComponent<MainCharacter>().DragItemTexture;
			ItemNumber = Claire.GetComponent<MainCharacter>().DragItemNumber;
			ItemCount = 1;
			Claire.GetComponent<MainCharacter>().ItemDragged = false;
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().ItemNumber = -1;
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().ItemCount = 0;
			Claire.GetComponent<MainCharacter>().InvButtons[Claire.GetComponent<MainCharacter>().DragItemSlot - 1].GetComponent<InventoryButton>().Dragged = false;
			Claire.GetComponent<MainCharacter>().DragItemNumber = -1;
			Claire.GetComponent<MainCharacter>().DragItemSlot = -1;
			Claire.GetComponent<MainCharacter>().Dragging = false;
			Claire.GetComponent<MainCharacter>().ItemDragged = false;
		}
		// The character's lists take the slots as they now are, so UpdateInventory keeps the move.
		for (int i = 0; i < 12; i++)
		{
			// Reads the first twelve buttons in InvButtons, so that array needs at least twelve
			// entries.
			Claire.GetComponent<MainCharacter>().InvID[i] = Claire.GetComponent<MainCharacter>().InvButtons[i].GetComponent<InventoryButton>().ItemNumber;
			Claire.GetComponent<MainCharacter>().InvCount[i] = Claire.GetComponent<MainCharacter>().InvButtons[i].GetComponent<InventoryButton>().ItemCount;
		}
		CheckIcons();
		ItemData();
	    
		
	}
	///
	///	For dropping an item
	///
	void DropItem()
	{
		
	}

	void OnMouseExit()
	{
		// Clears only the description and hover material; the name label and background are reset
		// by the hover-exit check in Update.
		ItemDescription.text = string.Empty;
		HoverGraphic.renderer.material = Empty;
	}
	
	///
	///	When the player uses the item such as drinks
	///
	void UseItem()
	{
		Debug.Log("使用物品");
		/**
		 * 
		 * Used for when drinks are used.
		 * 
		 * 
		 */
		
		if (ItemNumber == 4)
		{
			Claire.GetComponent<MainCharacter>().Health += 2;
			Claire.GetComponent<MainCharacter>().Panic += 0;
		}
		else if (ItemNumber == 4)
		{
			Claire.GetComponent<MainCharacter>().Health += 1.5f;
		}
		else if (ItemNumber == 5)
		{
			Claire.GetComponent<MainCharacter>().Health += 3;
		}
		else if (ItemNumber == 6)
		{
			Claire.GetComponent<MainCharacter>().Health += 5;
			Claire.GetComponent<MainCharacter>().Panic += 2;
		}
		else if (ItemNumber == 7)
		{
			Claire.GetComponent<MainCharacter>().Health += 7;
		}
		else if (ItemNumber == 8)
		{
			Claire.GetComponent<MainCharacter>().Health += 10;
			Claire.GetComponent<MainCharacter>().Panic += 10;
		}
		else if (ItemNumber == 9)
		{
			Claire.GetComponent<MainCharacter>().Health += 9;
			Claire.GetComponent<MainCharacter>().Panic -= 5;
		}
		else if (ItemNumber == 10)
		{
			Claire.GetComponent<MainCharacter>().Health += 1;
			Claire.GetComponent<MainCharacter>().Panic += 3;
		}
		else if (ItemNumber == 11)
		{
			Claire.GetComponent<MainCharacter>().Panic += 10;
		}
		
		CheckForDelete();
	}
		
	void CheckForDelete()
	{
		// Any number up to 11 is cleared in full, count included, so one use empties the slot. The
		// character's lists are updated at InventoryNumber - 1 before UpdateInventory is called.
		if (ItemNumber <= 11)
		{
			ItemCount = 0;
			ItemNumber = -1;
			Claire.GetComponent<MainCharacter>().InvID[InventoryNumber - 1] = -1;
			Claire.GetComponent<MainCharacter>().InvCount[InventoryNumber - 1] = 0;
			Claire.GetComponent<MainCharacter>().UpdateInventory();
			
			ItemText = string.Empty;
			ItemDes = string.Empty;
			
			CheckIcons();
			ItemData();
		}
	}
	
	///
	///	For adjusting the graphics on the item slot
	///
	void CheckIcons()
	{
		// Numbers outside -1 to 20 leave the current material as it is.
		if (ItemNumber == -1)
		{
			ObjectGraphic.renderer.material = Empty;
		}
		else if (ItemNumber == 0)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Battery;
		}
		else if (ItemNumber == 1)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Flares;
		}
		else if (ItemNumber == 2)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Flashbang;
		}
		else if (ItemNumber == 3)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Lockpick;
		}
		else if (ItemNumber == 4)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().CaffeineFreeSoda;
		}
		else if (ItemNumber == 5)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().HappySunCola;
		}
		else if (ItemNumber == 6)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().GreenTea;
		}
		else if (ItemNumber == 7)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().HappySunColaExtreme;
		}
		else if (ItemNumber == 8)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().WarmCoffee;
		}
		else if (ItemNumber == 9)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().CaffeinePills;
		}
		else if (ItemNumber == 10)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().HardCandy;
		}
		else if (ItemNumber == 11)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().SqueekToy;
		}
		else if (ItemNumber == 12)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Lighter;
		}
		else if (ItemNumber == 13)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Flashlight;
		}
		else if (ItemNumber == 14)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Crowbar;
		}
		else if (ItemNumber == 15)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Rope;
		}
		else if (ItemNumber == 16)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Radio;
		}
		else if (ItemNumber == 17)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().PartyKey;
		}
		else if (ItemNumber == 18)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Locket;
		}
		else if (ItemNumber == 19)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().DoctorKey;
		}
		else if (ItemNumber == 20)
		{
			ObjectGraphic.renderer.material = Claire.GetComponent<ItemDatabase>().Heart;
		}
	}
	
	
	///
	///	Contains all the text for the items
	///
	public void ItemData()
	{
		// For item 1, this first check and the later branch both run, and the later branch sets
		// the final ItemText; numbers outside -1 to 20 keep the previous strings.
		if (ItemNumber == 1)
		{
			ItemText = "Battery";
		}
		if (ItemNumber == -1)
		{
			ItemText = string.Empty;
			ItemDes = string.Empty;
		}
		else if (ItemNumber == 0)
		{
			ItemText = "麦克赛尔电池 " ;
			ItemDes = "麦克赛尔质量最佳。 " ;
		}
		else if (ItemNumber == 1)
		{
			ItemText = "手持燃烧棒";
			ItemDes = "可以用来照亮一个区域持续一段时间。 " ;
		}
		else if (ItemNumber==2){
			ItemText = "Flashbang" ;
			ItemDes = "瞬间制造一片亮光。 " ;
		}
		else if (ItemNumber == 3)
		{
			ItemText = "弯曲回形针 " ;
			ItemDes = "可以用来开门。 " ;
		}
		else if (ItemNumber == 4)
		{
			ItemText = "零点汽水" ;
			ItemDes = "零碳水化合物。零咖啡因。零点味道。\n恢复一些生命值。 " ;
		}
		else if (ItemNumber == 5)
		{
			ItemText = "喜阳阳可乐 " ;
			ItemDes = "阳光般快乐。\n恢复一些生命值。 ";
		}
		else if (ItemNumber == 6)
		{
			ItemText = "绿茶 " ;
			ItemDes = "味道好极了，能安神。 \n恢复不少生命值，减少恐慌。 " ;
		}
		else if (ItemNumber == 7){
			ItemText = "喜阳阳X-Treme";
			ItemDes = "好到极致。\n恢复很高的生命值。" ;
		}
		else if (ItemNumber == 8)
		{
			ItemText = "温暖的咖啡 " ;
			ItemDes = "没有什么能比得上温暖且新鲜的咖啡。\n恢复最大生命值，并消除恐慌。 " ;
		}
		else if (ItemNumber == 9)
		{
			ItemText = "咖啡因丸 " ;
			ItemDes = "让你清醒，但让你紧张。\n恢复不少生命值，但却增加恐慌。 " ;
		}
		else if (ItemNumber == 10)
		{
			ItemText = "硬糖 ";
			ItemDes = "慈祥的老太太常备。\n减少恐慌，稍微恢复一些生命值。 " ;
		}
		else if (ItemNumber == 11)
		{
			ItemText = "Squeek玩具 " ;
			ItemDes = "小狗最喜欢的玩具。 \n彻底消除恐慌。 " ;
		}
		else if (ItemNumber == 12)
		{
			ItemText = "打火机 " ;
			ItemDes = "首字母为C.S雕刻在一面上。 " ;
		}
		else if (ItemNumber == 13)
		{
			ItemText = "工业手电筒 " ;
			ItemDes = "标准工业手电筒。\n耗电缓慢。 " ;
		}
		else if (ItemNumber == 14)
		{
			ItemText = "Crowbar";
			ItemDes = "可以用来打破一些物体。 " ;
		}
		else if (ItemNumber == 15)
		{
			ItemText = "Rope";
			ItemDes = "绳子的长度。 " ;
		}
		else if (ItemNumber == 16)
		{
			ItemText = "个人电台 " ;
			ItemDes = "似乎仍然能工作的一个小电台。 " ;
		}
		else if (ItemNumber == 17)
		{
			ItemText = "宴会厅钥匙 " ;
			ItemDes = "打开宴会厅大门。 " ;
		}
		else if (ItemNumber == 18)
		{
			ItemText = "黄金小盒 " ;
			ItemDes = "充满了回忆。 " ;
		}
		else if (ItemNumber == 19)
		{
			ItemText = "医生的钥匙卡 " ;
			ItemDes = "正面有医生的图片。 " ;
		}
		else if (ItemNumber == 20)
		{
			ItemText = "广口瓶中的心脏";
			ItemDes = "广口瓶中一颗仍然跳动的心脏。 " ;
		}
	}
	
	
	void Update()
	{
		// Copies the press and clears it on UIButtonColor, so each press is handled once.
		if (GetComponent<UIButtonColor>().Pressed == true)
		{
			Pressed = true;
			GetComponent<UIButtonColor>().Pressed = false;
		}
		
		if (Pressed == true)
		{
			Pressed = false;
			// GetKeyDown is true only in the frame the mouse button went down, so a held button
			// adds 0.7 just once.
			if (Input.GetKeyDown(KeyCode.Mouse0))
			{
				DoubleClick += 0.7f;
			}
			
			if (DoubleClick >= 1)
			{
				if (ItemNumber >= 4 && ItemNumber <= 11)
				{
					UseItem();
				}
				DoubleClick = 0;
			}
		}
		
		// A right click over this slot starts a drag if none is running and the slot holds an
		// item; during a drag, it makes this slot the drop target.
		if (Hovering == true && Input.GetKeyDown(KeyCode.Mouse1)) 
		{
			if (Claire.GetComponent<MainCharacter>().Dragging == false && ItemNumber != -1)
			{
				Dragged = true;
				DragItem();
				Claire.GetComponent<MainCharacter>().Dragging = true;
			}
			else if (Claire.GetComponent<MainCharacter>().Dragging == true)
			{
				EndDrag();
			}
		}
		
		if (GetComponent<UIButtonColor>().Hover == true)
		{
			Hovering = true;
			HoverGraphic.renderer.material = Hover;
			// The labels take the strings from before the ItemData call below, so a changed item
			// shows its text from the next hovered frame.
			ItemDescription.text = ItemDes;
			ItemName.text = ItemText;
			
			if (ItemName.text != string.Empty)
			{
				ItemBackground.renderer.enabled = true;
			}
			ItemData();
		}
		
		// Hovering makes this clean-up run once per hover exit.
		if (GetComponent<UIButtonColor>().Hover == false && Hovering == true)
		{
			Debug.Log("悬浮结束");
			ItemDescription.text = string.Empty;
			ItemName.text= string.Empty;
			HoverGraphic.renderer.material = Empty;
			ItemBackground.renderer.enabled = false;
			Hovering = false;
		}
			
		if (ItemNumber != 0 && Claire.GetComponent<MainCharacter>().InventoryID == InventoryNumber)
		{

		}
		
		// Runs every frame, so this icon follows ItemNumber after another slot's EndDrag changes
		// it.
		CheckIcons();
		
		// Decay of the double-click accumulator.
		DoubleClick = Mathf.Clamp(DoubleClick -= Time.deltaTime, 0, 2);
	}
}
