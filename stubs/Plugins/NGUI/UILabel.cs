// Stand-in for NGUI's UILabel (a third-party asset), written from its callers in src/.
using UnityEngine;

/// <summary>
/// A text label: keeps the text it is given.
/// </summary>
public class UILabel : MonoBehaviour
{
	public string text = "";
}
