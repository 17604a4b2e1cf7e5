// Stand-in for NGUI's UISlider (a third-party asset), written from its callers in src/.
using UnityEngine;

/// <summary>
/// A slider: keeps its value, from 0 to 1.
/// </summary>
public class UISlider : MonoBehaviour
{
	float current;

	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}
}
