/*
 * Highlights an inventory slot while the mouse is over it and shows the item name for its KeyID in
 * a text mesh. When the mouse leaves, it restores the normal material and clears the text.
 */
using UnityEngine;

public class KeyItemSlot : MonoBehaviour {
	
	public int KeyID;
	public TextMesh InventoryText;
	public GameObject HoverObject;
	public Material HoverMaterial;
	public Material EmptyMaterial;
	public Material NormalMaterial;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseEnter () {
		HoverObject.renderer.material = HoverMaterial;
		CheckDescription();
	}
	
	void OnMouseExit () {
		HoverObject.renderer.material = NormalMaterial;
		InventoryText.text = string.Empty;
	}
	
	/// <summary>
	/// KeyID 6 writes an empty string. An ID outside 1 to 8 writes nothing, so the text keeps its
	/// previous value, which is empty after an OnMouseExit.
	/// </summary>
	void CheckDescription () {
		if (KeyID == 1) {
			InventoryText.text = "Crowbar";
		}
		
		if (KeyID == 2) {
			InventoryText.text = "地下室钥匙 ";
		}
		
		if (KeyID == 3) {
			InventoryText.text = "断线钳 ";
		}
		
		if (KeyID == 4) {
			InventoryText.text = "电梯钥匙 ";
		}
		
		if (KeyID == 5) {
			InventoryText.text = "绳子绞索 ";
		}
		
		if (KeyID == 6) {
			InventoryText.text = string.Empty;
		}
		
		if (KeyID == 7) {
			InventoryText.text = "医生的钥匙 ";
		}
		
		if (KeyID == 8) {
			InventoryText.text = "广口瓶中的心脏";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
