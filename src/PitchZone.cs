using UnityEngine;

public class PitchZone : MonoBehaviour {

public bool IncreaseRight; 
 public float Distance;
 public float MaxVolDistance;

 public float CurrentVolume;
 
 public float CurrentPitch;
 
public GameObject Claire;

public bool CanDistance;
public float VolumeDistance;

private float LastDistance;

	private float SFXVolume;
	private float MasterVolume;

	void Awake () {
		if ( Claire == null) {
			Claire = GameObject.FindGameObjectWithTag("Player");
		}
		// The zone starts silent and far away until Update measures the real distance.
		Distance = 1000.0f;
		CurrentPitch = 0.95f;
		CurrentVolume = 0.0f;
		GetComponent<AudioSource>().volume = 0.0f;
		
		// Missing prefs return 0, which keeps the source muted.
		SFXVolume = PlayerPrefs.GetFloat("SFXVolume");
		MasterVolume = PlayerPrefs.GetFloat("MasterVolume");
		
	}
	
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Distance = Vector3.Distance( Claire.transform.position, transform.position);
	
	
	// Once the player is within 3 units, CanDistance stays true; nothing here resets it. The
	// distance at that moment is where the zone starts.
	if ( Distance <= 3 && !CanDistance ) {
		CanDistance = true;
		LastDistance = Distance;
	}
	
	
	if ( CanDistance ) {
	
	// Distance may only grow when IncreaseRight is set and only shrink when it is not; a move the
	// other way keeps the last value.
	if ( Distance <= LastDistance){
		if ( IncreaseRight ) {
			
			Distance = LastDistance;
		}
	}
	
	if ( Distance >= LastDistance ) {
		if ( !IncreaseRight ) {
			
			Distance = LastDistance;
		}
	}
	
	LastDistance = Distance;
		// Example: MaxVolDistance 10 and distance 4 give volume 0.4 and pitch 0.99.
		CurrentVolume = Mathf.Clamp( Distance / MaxVolDistance, 0.0f, 1.0f);
		
		
		CurrentPitch = 0.95f + CurrentVolume * 0.1f;
		
		
		
		CurrentPitch = Mathf.Clamp( CurrentPitch, 0.95f, 1.05f );
		
		GetComponent<AudioSource>().volume = CurrentVolume * SFXVolume * MasterVolume;
		
		GetComponent<AudioSource>().pitch = CurrentPitch;
	
	
	
	}
	
	}
}
