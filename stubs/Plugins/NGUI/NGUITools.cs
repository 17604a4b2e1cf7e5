// Stand-in for NGUI's NGUITools (a third-party asset), written from its callers in src/.
using UnityEngine;

/// <summary>
/// NGUI helpers.
/// </summary>
public static class NGUITools
{
	/// <summary>
	/// A random whole number from min to max, both included.
	/// </summary>
	public static int RandomRange (int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}
