// Stand-in for NGUI's inventory example InvEquipment (a third-party asset), written from its
// callers in src/.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a character has equipped: one item per slot.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	List<InvGameItem> equipped = new List<InvGameItem>();

	/// <summary>
	/// Puts the item in its base item's slot and returns the item it replaced, or null if the slot
	/// was empty.
	/// </summary>
	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null || item.baseItem == null) return null;
		for (int i = 0; i < equipped.Count; ++i)
		{
			if (equipped[i].baseItem.slot == item.baseItem.slot)
			{
				InvGameItem replaced = equipped[i];
				equipped[i] = item;
				return replaced;
			}
		}
		equipped.Add(item);
		return null;
	}
}
