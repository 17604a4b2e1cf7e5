/*
 * Runs a one-time dust-and-sound sequence once Claire comes within 5 units. Update spawns a sound
 * object as a child, fades its volume up and starts counting Delay down. Delay then drives three
 * stages in turn: the dust objects switch on, five BasicANim components are enabled, and the dust
 * emitters drop to zero emission.
 */
using UnityEngine;

/**
 * 
 *  Contains info on the symphony of dust.
 * 
 * 
 */
public class DistanceTrigger : MonoBehaviour {
	/// <summary>
	/// Volume cap before scaling; the real ceiling is VolumeMax times the stored SFXVolume
	/// preference, e.g. 0.5 × 0.8 = 0.4.
	/// </summary>
	public float VolumeMax;
	
	public float Distance;
	
	public GameObject Claire;
	public GameObject SoundObject;
	
	public bool SoundSpawned;
	
	private GameObject SpawnedSound;
		
	public GameObject Obj1;
	public GameObject Obj2;
	public GameObject Obj3;
	public GameObject Obj4;
	public GameObject Obj5;
	
	public GameObject Dust1;
	public GameObject Dust2;
	public GameObject Dust3;
	public GameObject Dust4;
	public GameObject Dust5;
	public float Delay;
	
	public bool StartDelay;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Distance = Vector3.Distance(transform.position, Claire.transform.position);
		
		if (SoundSpawned)
		{
			if (SpawnedSound != null)
			{
				// Raises volume by 0.07 per second, so going from 0 to a 0.4 ceiling takes about
				// 5.7 seconds.
				SpawnedSound.GetComponent<AudioSource>().volume += 0.07f * Time.deltaTime;
				
				if (SpawnedSound.GetComponent<AudioSource>().volume >= VolumeMax * PlayerPrefs.GetFloat("SFXVolume"))
				{
					SpawnedSound.GetComponent<AudioSource>().volume = VolumeMax * PlayerPrefs.GetFloat("SFXVolume");
				}
			}
		}
		
		if (StartDelay == true)
		{
			Delay -= Time.deltaTime;
		}
		
		// These thresholds do not check StartDelay, so a Delay set at or below 4 in the inspector
		// shows the dust before the player arrives.
		if (Delay <= 4)
		{
			Dust1.SetActiveRecursively(true);
			Dust2.SetActiveRecursively(true);
			Dust3.SetActiveRecursively(true);
			Dust4.SetActiveRecursively(true);
			Dust5.SetActiveRecursively(true);
		}
		// With Delay 6, the dust appears after 2 s, the animations are switched on during the
		// window from 6 s to 7.5 s, and emission stops from 7 s on.
		if (Delay <= 0 && Delay >= -1.5f)
		{
			Obj1.GetComponent<BasicANim>().enabled = true;
			Obj2.GetComponent<BasicANim>().enabled = true;
			Obj3.GetComponent<BasicANim>().enabled = true;
			Obj4.GetComponent<BasicANim>().enabled = true;
			Obj5.GetComponent<BasicANim>().enabled = true;
		}
		
		if (Delay <= -1)
		{
			Dust1.GetComponent<ParticleEmitter>().minEmission = 0;
			Dust1.GetComponent<ParticleEmitter>().maxEmission = 0;
			Dust2.GetComponent<ParticleEmitter>().minEmission = 0;
			Dust2.GetComponent<ParticleEmitter>().maxEmission = 0;
			Dust3.GetComponent<ParticleEmitter>().minEmission = 0;
			Dust3.GetComponent<ParticleEmitter>().maxEmission = 0;
			Dust4.GetComponent<ParticleEmitter>().minEmission = 0;
			Dust4.GetComponent<ParticleEmitter>().maxEmission = 0;
			Dust5.GetComponent<ParticleEmitter>().minEmission = 0;
			Dust5.GetComponent<ParticleEmitter>().maxEmission = 0;
		}
	
		// SoundSpawned makes this block run once, and the StartDelay set here begins the countdown
		// above.
		if (Distance <= 5 && !SoundSpawned)
		{
			SoundSpawned = true;
			GameObject newSoundObject = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;		
			gameObject.SetActiveRecursively(true);
			newSoundObject.transform.parent = transform;
			StartDelay = true;
			SpawnedSound = newSoundObject;
		}
	}
}
