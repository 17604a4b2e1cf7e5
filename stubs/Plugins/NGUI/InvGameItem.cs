// Stand-in for NGUI's inventory example InvGameItem (a third-party asset), written from its
// callers in src/.

/// <summary>
/// One copy of a base item, with its own quality and item level.
/// </summary>
public class InvGameItem
{
	// Twelve grades, worst first.
	public enum Quality
	{
		Broken,
		Damaged,
		Worn,
		Plain,
		Sturdy,
		Fine,
		Polished,
		Superior,
		Masterwork,
		Enchanted,
		Epic,
		Legendary,
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}
