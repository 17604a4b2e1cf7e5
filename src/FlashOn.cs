/*
 * Starts a flicker when Claire's collider object enters this trigger. Entry switches ObjectOn on
 * and plays a sound once. Update then switches ObjectOn off each time the shrinking FlashTime runs
 * out.
 */
using UnityEngine;

public class FlashOn : MonoBehaviour 
{
	public GameObject Player;
	public GameObject PlayerCollider;
	public float TotalTimer;
	private float TotalTimerStart;
	public float FlashTime;
	public GameObject ObjectOn;
	public GameObject SoundObject;
	public bool SoundPlayed;
	public bool StartEvent;
	public float StartTimer;
	
	// Use this for initialization
	void Start () 
	{
		TotalTimerStart = TotalTimer;	
		// Missing references are looked up by tag, so the scene needs objects tagged Player and
		// ClaireGraphic.
		if (Player == null)
		{
			Player = GameObject.FindGameObjectWithTag("Player");
		}
		if (PlayerCollider == null)
		{
			PlayerCollider = GameObject.FindGameObjectWithTag("ClaireGraphic");
		}
	}
	
	void OnCollisionEnter()
	{
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject == PlayerCollider)
		{
		StartEvent = true;
		ObjectOn.SetActive(true);
			if (SoundObject != null)
			{
				// SoundPlayed stops re-entries from spawning the sound again, but ObjectOn is
				// switched on again at every entry.
				if (SoundPlayed == false)
				{
					GameObject Snd = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;
					SoundPlayed = true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (StartEvent)
		{
			StartTimer += Time.deltaTime;
		// FlashTime falls at 0.1 * StartTimer per second, so it drains faster and faster. Starting
		// from 0.2, the first switch-off comes after about 2.45 s (0.05 t² = 0.3) and the next
		// about 1 s later.
		FlashTime -= 1 * (0.1f * StartTimer) *Time.deltaTime;
		if (FlashTime <= -0.1f)
		{
			ObjectOn.SetActiveRecursively(false);
			FlashTime = 0.2f;
		}
		}
	}
}
