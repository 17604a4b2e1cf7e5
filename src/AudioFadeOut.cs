/*
 * Fades the attached AudioSource down at FadeSpeed per second once Delay has run out, keeping
 * volume between MinVolume and a MaxVolume scaled by the SFXVolume preference.
 */
using UnityEngine;

public class AudioFadeOut : MonoBehaviour {

	public float FadeSpeed = 0.02f;
	public float MaxVolume= 1.0f;
	public float Delay=0;
	public float MinVolume=0;

	public bool PitchChange=false;
	public float PitchSpeed=0;
	public float PitchMin=0;

	void Start () {
		MaxVolume = MaxVolume * PlayerPrefs.GetFloat("SFXVolume");
	}
	
	void Update () {

		if(Delay>0) {
			Delay -= Time.deltaTime;
		}
		
		if(Delay<=0) {
			GetComponent<AudioSource>().volume -= FadeSpeed * Time.deltaTime;
			// Also caps the volume at the scaled maximum, e.g. MaxVolume 1 with SFXVolume 0.5
			// limits it to 0.5.
			GetComponent<AudioSource>().volume = Mathf.Clamp(GetComponent<AudioSource>().volume, MinVolume, MaxVolume);
			if(PitchChange==true) {
				// Pitch changes by PitchSpeed per second only while the current pitch is above
				// PitchMin.
				if(GetComponent<AudioSource>().pitch > PitchMin) {
					GetComponent<AudioSource>().pitch += PitchSpeed * Time.deltaTime;
				}
			}
		}
	}
}
