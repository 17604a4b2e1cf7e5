// Stand-in for NGUI's inventory example InvDatabase (a third-party asset), written from its
// callers in src/.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of base items. FindByID looks through every database that has woken in the scene.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> databases = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake ()
	{
		if (!databases.Contains(this)) databases.Add(this);
	}

	/// <summary>
	/// The base item with this id, or null if no live database lists it.
	/// </summary>
	public static InvBaseItem FindByID (int id)
	{
		// Destroyed databases compare equal to null and are dropped.
		databases.RemoveAll(db => db == null);
		foreach (InvDatabase db in databases)
		{
			foreach (InvBaseItem item in db.items)
			{
				if (item != null && item.id == id) return item;
			}
		}
		return null;
	}
}
