// Stand-in for BloomAndLensFlares, one of Unity's image effects (Standard Assets), written from its
// callers in src/. Nothing is drawn.
using UnityEngine;

/// <summary>
/// Bloom and lens flares; it only needs turning on and off.
/// </summary>
public class BloomAndLensFlares : MonoBehaviour
{
}
