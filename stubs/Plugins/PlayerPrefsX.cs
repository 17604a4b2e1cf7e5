// Stand-in for PlayerPrefsX (a third-party PlayerPrefs extension), written from its callers in
// src/.
using UnityEngine;

/// <summary>
/// Bools kept through PlayerPrefs as the ints 1 and 0.
/// </summary>
public static class PlayerPrefsX
{
	public static void SetBool (string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	/// <summary>
	/// False for a missing key.
	/// </summary>
	public static bool GetBool (string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}
}
