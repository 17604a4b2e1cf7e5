/*
 * Keeps the AudioSource volume at its starting volume times the SFXVolume preference, re-read
 * every frame; while ReduceVolume is set, that base volume drops by 0.1 per second.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {
	
	public float Volume;
	public bool ReduceVolume=false;

	void Awake () {
		if(!GetComponent<AudioSource>()) {
			enabled = false;
			return;
		}
		// Kept unscaled so Update can multiply it by the current preference each frame without
		// compounding the scaling.
		Volume = GetComponent<AudioSource>().volume;

        GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume * PlayerPrefs.GetFloat("SFXVolume");
	}

	void Update () {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SFXVolume") * Volume;


        if (ReduceVolume)
        {
            Volume -= 0.1f * Time.deltaTime;
        }
    
	}
}
