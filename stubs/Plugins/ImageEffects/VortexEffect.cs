// Stand-in for VortexEffect, one of Unity's image effects (Standard Assets), written from its
// callers in src/. Nothing is drawn: it keeps the settings the scripts give it.
using UnityEngine;

/// <summary>
/// A vortex twist of the screen by angle degrees.
/// </summary>
public class VortexEffect : MonoBehaviour
{
	public float angle;
}
