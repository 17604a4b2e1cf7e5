/*
 * Equips the object once at startup with randomly rolled items looked up by ID, adding an
 * InvEquipment component if it has none, then removes this script.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The integer overload of Random.Range excludes its upper bound, so quality is drawn
			// from 0 to 11.
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("无法解决物品编号" + id);
			}
		}
		// Runs even when the ID list is empty, so this component always removes itself after its
		// first Start.
		Destroy(this);
	}
}
