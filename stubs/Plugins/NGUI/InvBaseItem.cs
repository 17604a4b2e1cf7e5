// Stand-in for NGUI's inventory example InvBaseItem (a third-party asset), written from its
// callers in src/.

/// <summary>
/// An item as listed in an InvDatabase: its id, the equipment slot it goes in, and the range its
/// item level is drawn from.
/// </summary>
[System.Serializable]
public class InvBaseItem
{
	public int id;
	public int slot;
	public int minItemLevel;
	public int maxItemLevel;
}
