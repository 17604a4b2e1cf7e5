// Stand-in for NGUI's UIPopupList (a third-party asset), written from its callers in src/.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A drop-down list: keeps the items it offers.
/// </summary>
public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
}
