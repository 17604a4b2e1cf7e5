// Stand-in for NGUI's UIButtonColor (a third-party asset), written from its callers in src/.
using UnityEngine;

/// <summary>
/// A button's mouse state. Hover is true while the mouse is over it; Pressed is set by a click and
/// stays set until the reader clears it.
/// </summary>
public class UIButtonColor : MonoBehaviour
{
	public bool Hover;
	public bool Pressed;

	void OnMouseEnter () { Hover = true; }

	void OnMouseExit () { Hover = false; }

	void OnMouseDown () { Pressed = true; }
}
