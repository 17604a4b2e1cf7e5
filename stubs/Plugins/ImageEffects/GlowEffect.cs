// Stand-in for GlowEffect, one of Unity's image effects (Standard Assets), written from its
// callers in src/. Nothing is drawn.
using UnityEngine;

/// <summary>
/// A glow over bright parts of the screen; it only needs turning on and off.
/// </summary>
public class GlowEffect : MonoBehaviour
{
}
