using UnityEngine;

public class VolumeControl : MonoBehaviour {

	
	//This script is how we control the volume and pitch in the game
	//This is largely for the PlayerPrefs and Time.timeScale
	public float BaseVolume;
	
	public float BasePitch;
	
	public float MasterVolume;
	
	public bool Music;
	
	public float GameSpeed;
	
	// Use this for initialization
	void Awake () {
	
		//important for volume control, which preserves the original volume
		BasePitch = GetComponent<AudioSource>().pitch;
		
		// Read once in Awake, before Update scales them; reading the source later would compound
		// the scaling every frame.
		BaseVolume = GetComponent<AudioSource>().volume;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Music == false)
		{
			// GetFloat returns 0 for a missing key, so unset settings mute the source.
			GetComponent<AudioSource>().volume = BaseVolume * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("SFXVolume");
		}
		
		else if (Music == true)
		{
			GetComponent<AudioSource>().volume = BaseVolume * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
		}
		
		// Pitch follows timeScale, so at a timeScale of 0.5 a base pitch of 1 plays at 0.5.
		GetComponent<AudioSource>().pitch = BasePitch * Time.timeScale;
		
	}
}
