// Stand-in for Vignetting, one of Unity's image effects (Standard Assets), written from its
// callers in src/. Nothing is drawn: it keeps the settings the scripts give it.
using UnityEngine;

/// <summary>
/// A vignette darkening the screen edges, with chromatic aberration.
/// </summary>
public class Vignetting : MonoBehaviour
{
	public float intensity;
	public float chromaticAberration;
}
