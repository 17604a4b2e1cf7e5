/*
 * Drives the game's audio from a level state chosen in the Inspector or by ChangeMusic. Each
 * frame, Update applies that level's clips, reverb preset and panic area to the player object, and
 * sets glitch and sprint volumes from saved settings. It also ducks music by nearby enemy distance
 * and moves the music level through fade flags. Enemy transforms are gathered once in Start into a
 * target list. Optional random ambience prefabs are spawned on a randomized timer as children of
 * this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public GameObject Claire;
    public bool randomAmbience;

	/// <summary>
	/// Audio states; the Update switch handles only some of them, and the rest (e.g. End, Calm,
	/// RedGood, Safe3) fall through, leaving the clips and reverb from before.
	/// </summary>
	public enum level
	
	{
		None,
		MainMenu,Silent, ReduceVolume, House, School, Shelter1, Shelter2, Apartment1,Apartment2, AmusementPark1, AmusementPark2, Hospital1, Hospital0, Hospital2, Blood, Cavern, Maze, End, Calm, RedGood, RedBad, GeneralCalm, GeneralShelter, GeneralAmbience, GeneralLonely, Safe1, Safe2, Safe3, Basement, Drone1, Drone2, Drone3
		
		}

	/// <summary>
	/// Read every frame, so changing it takes effect on the next Update with no further call.
	/// </summary>
	public level Level;
    public GameObject SpawnedAmbience;
    public GameObject SelectedAmbience;
    /// <summary>
    /// Seconds until the next random ambience spawn; kept between 0 and 100 in Update.
    /// </summary>
    public float AmbienceTimer;
    public float RandomAmbience;
    /// <summary>
    /// Applied each frame as pitch to Music and Tension, and to each ambience prefab at spawn time.
    /// </summary>
    public float MusicSpeed;
    public AudioSource Music, Tension, Ambience, MainMenuPlayer, Sprint, Glitch, Glitch2;
    public bool Glitch1;
    public float ClosestEnemyDistance;
    public List<Transform> targets;
    public Transform selectedTarget;
    public float EnemyVolume;
    public bool FadingIn,FadingOut;
    /// <summary>
    /// ActualVolume is the current music level before tension ducking; NormalVolume is the level a
    /// fade-in climbs to.
    /// </summary>
    public float NormalVolume,ActualVolume, RandomFadeIn, RandomFadeOut;
    public int ChangeMusicID;
    public int ChangeAmbienceID;
    //Music
    public AudioClip Circus, Cavern;
    public AudioClip Apartment;
	public AudioClip DarkMenu, hospital1, ShelterEnd, SadPianoFull, SadPianoNormal, SadPianoMinimal, DogEnding;
    public AudioClip General_Shelter, General_Ambience, General_Lonely, General_Calm;
    public AudioClip SafeApartment, SafeLibrary;
    public AudioClip basement;
    public AudioClip Drone1, Drone2, Drone3;

    //Ambience

    public GameObject Amb1, Amb2, Amb3, Amb4, Amb5, Amb6, Amb7, Amb8, Amb9, Amb10;
    /// <summary>
    /// Filled only by the School case from Amb1 to Amb5; SpawnAmbience picks among these five.
    /// </summary>
    GameObject RandomAmbience1, RandomAmbience2, RandomAmbience3, RandomAmbience4, RandomAmbience5;
    public float AmbienceVolumeModifier;
    //ETC
    public float AmbienceMax = 20f;

	

	// Use this for initialization
	void Awake () {
        // Random first delay of 0 to 15 s, so the first ambience does not start at a fixed moment.
        AmbienceTimer = Random.Range(0f, 15f);
        // These two countdowns only run down in Update: fade-out while music is audible, fade-in
        // while it is silent.
        RandomFadeOut = Random.Range(100f, 200f);
        RandomFadeIn = Random.Range(10f, 100f);
        ActualVolume = 1f;

	}

    // Use this for initialization
    void Start()
    {
        // Collects only enemies tagged at scene start; enemies that appear later must be passed to
        // AddTarget.
        AddAllEnemies();	
		
	}
	
    /// <summary>
    /// Sets one flag and clears the other so only one fade runs; Update then moves ActualVolume by
    /// 0.5 per second, e.g. 0 to a target of 0.8 in 1.6 s.
    /// </summary>
    void FadeIn()
    {
        FadingIn = true;
        FadingOut = false;
    }

    void FadeOut()
    {
        FadingIn = false;
        FadingOut = true;
    }

    /// <summary>
    /// Only ID 1 is mapped (to School); any other value leaves Level unchanged.
    /// </summary>
    public void ChangeMusic()
    {
        if (ChangeMusicID == 1)
        {

            Level = level.School;
        }


        

    }

    void SpawnAmbience()
    {
        // The integer overload excludes its upper bound, so n is 1 to 5, one per slot.
        int n = Random.Range(1, 6);
        if (n == 1) { SelectedAmbience = RandomAmbience1; }
        if (n == 2) { SelectedAmbience = RandomAmbience2; }
        if (n == 3) { SelectedAmbience = RandomAmbience3; }
        if (n == 4) { SelectedAmbience = RandomAmbience4; }
        if (n == 5) { SelectedAmbience = RandomAmbience5; }
        RandomAmbience = Random.Range(-10f, 10f);
        // Next spawn comes 17 to 37 s later, e.g. a roll of -4.2 gives 22.8 s.
        AmbienceTimer = 27f + RandomAmbience;
        SpawnedAmbience = Instantiate(SelectedAmbience, transform.position, transform.rotation) as GameObject;
        // Multiplies the prefab's own volume, so a prefab at 0.5 with ActualVolume 0.4 plays at
        // 0.2.
        SpawnedAmbience.GetComponent<AudioSource>().volume *= ActualVolume;
        SpawnedAmbience.GetComponent<AudioSource>().pitch = MusicSpeed;
        // Parenting keeps the spawned sound at the manager's position as it moves.
        SpawnedAmbience.transform.parent = transform;
    }
    public void ResetMusic()
    {
        // Skipped in Silent, whose Music is held disabled, and ReduceVolume, which is fading Music
        // out.
        if (Level != level.Silent && Level != level.ReduceVolume)
        {
			// Turning each source off and on again runs its enable path; the level cases call this
			// when Music has stopped after a clip swap.
			Music.enabled = false;
			Music.enabled = true;
			Ambience.enabled = false;
			Ambience.enabled = true;
        }
    }

	// Update is called once per frame
	void Update () {
        if (randomAmbience)
        {
            // The -= updates the field in place before the clamp, so the timer reaches exactly 0
            // and then triggers one spawn, which resets it.
            AmbienceTimer = Mathf.Clamp(AmbienceTimer -= Time.deltaTime, 0f, 100f);
            if (AmbienceTimer <= 0)
            {
                SpawnAmbience();
            }
        }
        // Enforced every frame: Silent keeps Music off, and any other level turns it back on.
        if (Level == level.Silent)
        {
            Music.GetComponent<AudioSource>().enabled = false;
        }
        if (Level != level.Silent)
        {
            Music.GetComponent<AudioSource>().enabled = true;
        }
        if (Claire.GetComponent<MainCharacter>().GlitchCamera.activeSelf)
        {
            // Only the source picked by Glitch1 is raised, e.g. SFXVolume 1 gives 0.15; the other
            // keeps its last volume.
            if (Glitch1)
                Glitch.volume = 0.15f * PlayerPrefs.GetFloat("SFXVolume");
            if (!Glitch1)
                Glitch2.volume = 0.15f * PlayerPrefs.GetFloat("SFXVolume");
        }
        if (!Claire.GetComponent<MainCharacter>().GlitchCamera.activeSelf)
        {
            Glitch.volume = 0f; Glitch2.volume = 0f;
        }

        // Runs every frame, so each case reapplies its clip, reverb and panic area continuously,
        // not just on entry.
        switch (Level)
        {
            case level.Silent:
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Cave;
                Claire.GetComponent<PanicArea>().Area = 0;
                break;
            case level.ReduceVolume:
                // Drops by 1 per second; the final volume line skips this level so the drop is not
                // overwritten.
                Music.volume -= Time.deltaTime;

                break;

            case level.None:
                // None and House raise Panic by 1 per second for as long as the level is active.
                Claire.GetComponent<MainCharacter>().Panic += 1f * Time.deltaTime;
                Claire.GetComponent<PanicArea>().Area = 0;

                break;
            case level.MainMenu:
                MainMenuPlayer.GetComponent<AudioSource>().volume = 0.25f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                break;
            case level.House:
                randomAmbience = false;
                Claire.GetComponent<MainCharacter>().Panic += 1f * Time.deltaTime;
                // Fades the menu player from its menu level of 0.25 to silence in about 1.25 s.
                MainMenuPlayer.GetComponent<AudioSource>().volume -= 0.2f*Time.deltaTime;
                Music.GetComponent<AudioSource>().clip = null;
                
                AmbienceMax = 20f;
                AmbienceVolumeModifier = 1f;
                Claire.GetComponent<PanicArea>().Area = 2;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;

            case level.School:
                // School plays through Ambience at a fixed share of the saved volumes, and its
                // Music volume is not reset below.
                Ambience.GetComponent<AudioSource>().volume = 0.25f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().volume = 0;
                randomAmbience = true;
                RandomAmbience1 = Amb1;
                RandomAmbience2 = Amb2;
                RandomAmbience3 = Amb3;
                RandomAmbience4 = Amb4;
                RandomAmbience5 = Amb5;
                Claire.GetComponent<PanicArea>().Area = 1;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;

            case level.Hospital0:
                Claire.GetComponent<PanicArea>().Area = 0;
                // ActualVolume is rewritten every frame here, so fades have no lasting effect in
                // this level or the others that set it.
                ActualVolume = 0.16f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().clip = SafeLibrary;
                if (!Music.isPlaying)
                    ResetMusic();
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;
            case level.Drone1:
                Claire.GetComponent<PanicArea>().Area = 0;
                ActualVolume = 0.25f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().clip = Drone1;
                if (!Music.isPlaying)
                    ResetMusic();
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;
            case level.Drone2:
                Claire.GetComponent<PanicArea>().Area = 0;
                ActualVolume = 0.25f*  PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().clip = Drone2;
                if (!Music.isPlaying)
                    ResetMusic();
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;
            case level.Drone3:
                Claire.GetComponent<PanicArea>().Area = 0;
                ActualVolume = 0.25f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().clip = Drone3;
                if (!Music.isPlaying)
                    ResetMusic();
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;
            case level.Shelter1:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = General_Shelter;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;
            case level.Shelter2:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = ShelterEnd;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Hallway;
                break;
            case level.Apartment1:
                Claire.GetComponent<PanicArea>().Area = 2;
                Ambience.GetComponent<AudioSource>().clip = Apartment;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
            case level.Apartment2:
                Ambience.GetComponent<AudioSource>().clip = Apartment;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Livingroom;
                Claire.GetComponent<PanicArea>().Area = 2;
                break;
            case level.AmusementPark1:
                Music.GetComponent<AudioSource>().clip = Circus;
                
                
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Plain;
                Claire.GetComponent<PanicArea>().Area = 0;
                break;
            case level.AmusementPark2:
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Forest;
                Claire.GetComponent<PanicArea>().Area = 3;
                break;
            case level.Hospital1:
                // Here the restart check runs before the clip is assigned, the opposite order to
                // Hospital0 and the Drone cases.
                if(!Music.isPlaying)
                ResetMusic();
                ActualVolume = 0.16f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().clip = hospital1;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Concerthall;
                Claire.GetComponent<PanicArea>().Area = 3;
                break;
            case level.Basement:
                if (!Music.isPlaying)
                    ResetMusic();
                ActualVolume = 0.16f * PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume");
                Music.GetComponent<AudioSource>().clip = basement;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.StoneCorridor;
                Claire.GetComponent<PanicArea>().Area = 3;
                break;
            case level.Blood:
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Drugged;
                Claire.GetComponent<PanicArea>().Area = 3;
                break;
            case level.Cavern:
                Ambience.GetComponent<AudioSource>().clip = Cavern;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Cave;
                break;
            case level.Safe1:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = SafeApartment;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
            case level.Safe2:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = SafeLibrary;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
            case level.GeneralShelter:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = General_Shelter;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
            case level.GeneralAmbience:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = General_Ambience;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
            case level.GeneralLonely:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = General_Lonely;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
            case level.GeneralCalm:
                Claire.GetComponent<PanicArea>().Area = 0;
                Ambience.GetComponent<AudioSource>().clip = General_Calm;
                Claire.GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
                break;
        }




            // Tension follows the same speed as Music so both stay in step.
            Music.pitch = MusicSpeed;
            Tension.pitch = MusicSpeed;
            // While RunTimer is 0 or below, the sprint sound scales with RunCooldown, e.g. a
            // cooldown of 10 gives SFXVolume × 0.25.
            if(Claire.GetComponent<MainCharacter>().RunTimer <=0f)
            Sprint.volume = PlayerPrefs.GetFloat("SFXVolume") * (0.1f + 0.015f * Claire.GetComponent<MainCharacter>().RunCooldown);
            // Checked after the cooldown line, so while running this fixed 0.1 level wins.
            if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
                Sprint.volume = PlayerPrefs.GetFloat("SFXVolume") * (0.1f);




        if (ActualVolume > 0)
        {
            // Both countdowns clamp at 0 and are not reset anywhere in this class.
            RandomFadeOut = Mathf.Clamp(RandomFadeOut - Time.deltaTime, 0f, 500f);

        }
        if (ActualVolume <= 0)
        {
            RandomFadeIn = Mathf.Clamp(RandomFadeIn - Time.deltaTime, 0f, 500f);
        }
        if (selectedTarget != null)
        {
            ClosestEnemyDistance = Vector3.Distance(transform.position, selectedTarget.position);
            // Music is muted with an enemy within 15 units and rises linearly to full at 30 or
            // more, e.g. 22.5 units gives 0.5.
            EnemyVolume = Mathf.Clamp((ClosestEnemyDistance - 15) / 15, 0, 1);

            if (ClosestEnemyDistance <= 10f)
            {
                // Tension rises as the enemy gets closer, e.g. 4 units gives 0.6 and 10 units
                // gives 0.
                Tension.GetComponent<AudioSource>().volume = 1f - 0.1f * ClosestEnemyDistance;
            }
            if (ClosestEnemyDistance > 10f)
            {
                Tension.GetComponent<AudioSource>().volume = 0f;
            }
        }

        if (selectedTarget == null)
        {
            // With no target there is no ducking, so the full saved volume applies.
            EnemyVolume = 1;
        }

        if (FadingIn)
        {
            // The step can overshoot NormalVolume by up to one frame's 0.5 × deltaTime before the
            // flag clears.
            if (ActualVolume < NormalVolume)
            {
                ActualVolume += 0.5f * Time.deltaTime;
            }
            if(ActualVolume >= NormalVolume)
            {
                FadingIn = false;
            }
        }

        if (FadingOut)
        {
            if (ActualVolume > 0f)

            {
                ActualVolume -= 0.5f * Time.deltaTime;

            }
            if(ActualVolume <= 0)
            {
                FadingOut = false;
            }
        }
        // Computed after the fade step, so a fade-in aims at the previous frame's target.
        NormalVolume = PlayerPrefs.GetFloat("MasterVolume") * PlayerPrefs.GetFloat("MusicVolume") * EnemyVolume;
        if (Level != level.ReduceVolume && Level != level.School)
            Music.volume = ActualVolume - Tension.volume;
	}

    public void AddAllEnemies()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemies)
        {
            AddTarget(enemy.transform);
        }
    }
    public void AddTarget(Transform enemy)
    {
        // No duplicate or null check; the same enemy added twice appears twice.
        targets.Add(enemy);
    }

    void SortTargetsByDistance()
    {
        // Ascending distance from this object, so the nearest enemy ends up first; distances are
        // recomputed on every comparison.
        targets.Sort(delegate (Transform t1, Transform t2)
        {
            return Vector3.Distance(t1.position, transform.position).CompareTo(Vector3.Distance(t2.position, transform.position));
        });
    }


}
