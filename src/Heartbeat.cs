/*
 * Animates one of two heart objects as a double beat whose tempo comes from HeartbeatRatio.
 * Whenever HeartbeatTimer runs out, LateUpdate restarts a beat by loading countdowns for the first
 * and second pulse. Update enlarges the heart near the end of its pulse's countdown and ticks all
 * the timers down. Heart1 decides which pulse and which stretch this instance uses.
 */
using UnityEngine;

public class Heartbeat : MonoBehaviour 
{
	public bool Heart1;
	
	public GameObject Claire;
	public float Health;
	public float Panic;
	public float HeartbeatTimer;
	public float HeartbeatRatio;
	public Material DownBeat;
	public Material UpBeat;
	
	public float BeatCount;
	
	public float FirstBeat;
	public float SecondBeat;
	
	public Vector3 NormalScale;
	public Vector3 BigScale;
	
	public TextMesh HeartText;
	
	// Use this for initialization
	void Start () 
	{
		NormalScale = transform.localScale;
		if (!Heart1)
		{
			// Heart1 stretches x and z by 15%; the other heart stretches y by 12% and z by 15%.
			BigScale = new Vector3(transform.localScale.x * 1f, transform.localScale.y *1.12f, transform.localScale.z *1.15f);
		}
		if (Heart1)
		{
		BigScale = new Vector3(transform.localScale.x * 1.15f, transform.localScale.y *1f, transform.localScale.z *1.15f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		Health = Claire.GetComponent<MainCharacter>().Health;
		Panic = Claire.GetComponent<MainCharacter>().Panic;
		
		if (Heart1)
		{
			if (FirstBeat > 0)
			{
				transform.localScale = NormalScale;
			}
			if (FirstBeat <= 0)
			{
				transform.localScale = BigScale;
			}
		}

		if (!Heart1)
		{
		// The second heart is enlarged while SecondBeat lies in (0, 0.15/ratio]. Between that and
		// 0.15 neither branch runs, so the heart keeps its current scale.
		if (SecondBeat <= 0.15f/HeartbeatRatio && SecondBeat > 0)
		{
		    transform.localScale = BigScale;
		}
		else if (SecondBeat > 0.15f || SecondBeat <= 0)
		{
			transform.localScale = NormalScale;
		}
		}
		
		BeatCount = Mathf.Clamp(BeatCount -= 10f * Time.deltaTime, 0f, 1f);
		
		
		HeartbeatRatio = Mathf.Clamp(HeartbeatRatio, 1f, 3f);
		
		// The timer drains at HeartbeatRatio per second, so a beat repeats every 1/ratio s, for
		// example every 0.5 s at ratio 2.
		HeartbeatTimer -= HeartbeatRatio *Time.deltaTime;
		FirstBeat = Mathf.Clamp(FirstBeat - Time.deltaTime, 0f, 1f);
		SecondBeat = Mathf.Clamp(SecondBeat - Time.deltaTime, 0f, 1f);
	}
	
	void LateUpdate()
	{
		// LateUpdate runs after every Update and loads FirstBeat 0.9/ratio and SecondBeat
		// 0.7/ratio. At ratio 1, the second heart is enlarged from 0.55 to 0.7 s after the reset,
		// and the first from 0.9 s until the next reset.
		if (HeartbeatTimer <= 0f)
		{
			FirstBeat = 0.9f/HeartbeatRatio;
			SecondBeat = 0.7f/HeartbeatRatio;
			HeartbeatTimer = 1f;
		}
	}
}
