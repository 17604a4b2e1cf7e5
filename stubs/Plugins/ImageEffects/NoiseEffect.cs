// Stand-in for NoiseEffect, one of Unity's image effects (Standard Assets), written from its
// callers in src/. Nothing is drawn: it keeps the settings the scripts give it.
using UnityEngine;

/// <summary>
/// Film grain over the screen, its strength drawn between a minimum and a maximum.
/// </summary>
public class NoiseEffect : MonoBehaviour
{
	public float grainIntensityMin;
	public float grainIntensityMax;
}
