/*
 * Drives a companion dog each frame from timers, the player's distance and the enemy nearest the
 * player. Update counts down timers and picks the nearest object tagged Enemy. It rolls an attack
 * chance that grows as the player's health drops. Then it acts by state: following the player,
 * running to the vent and deactivating, or closing on the target and barking to stun it. Finally
 * it sets facing and the idle poses; fields on MainCharacter and Anim are read and written
 * throughout.
 */
using UnityEngine;

public class Dog : MonoBehaviour 
{
	public enum State
	{
		Idle,
		Sit,
		Sleep,
		Attack,
		Bark,
		Alert,
		FalseAlert,
		MoveToVent,
		Scared,
	}
	public State state;

	public int CutsceneDirection;

	/// <summary>
	/// Reaches 100 only when the roll is at least 31.25, and the roll's top of 20 + 2 × (10 −
	/// Health) gets there only at Health 4.375 or below; at Health 3 it can reach 34 × 3.2 = 108.8.
	/// </summary>
	public float AttackChance;
	public float AttackChanceTimer;
	public float AttackChanceRandom;

	public GameObject Bark1;
	public GameObject Bark2;
	public GameObject Bark3;
	public GameObject Whine;
	public GameObject Growl;
	
	public float CutsceneTimer;
	public float IdleTimer;
	
	/// <summary>
	/// Radius around the player inside which the dog stops following and the idle poses may play.
	/// </summary>
	public float IdleDistance = 6.5f;
	
	public GameObject Player;
	public float Damage;
	public float AttackTimer;
	
	public GameObject Target;
	public int TargetType;
	public float TargetDistance;
	
	public GameObject Vent;
	
	public GameObject AnimationBody;
	/// <summary>
	/// Grace period: held at 0.5 while the player is inside IdleDistance and counted down outside
	/// it, so following starts 0.5 s after the player leaves.
	/// </summary>
	public float LastMoveTime;
	
	public float PlayerDistance;
	public float AlertTimer;
	public bool Barking;
	public float StrikeTimer;
	
	/// <summary>
	/// 1 sets the body's x scale to BaseX and 2 to -BaseX; any other value leaves the scale alone.
	/// </summary>
	public float LastDir;
	public float BaseX;
	
	void Awake() 
	{
		BaseX = AnimationBody.transform.localScale.x;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Start () 
	{
	}
	
	public void AnubisGrowl()
	{
		GameObject Clone = Instantiate(Growl, transform.position, transform.rotation) as GameObject;
	}
	
	public void AnubisWalk()
	{
	}
	
	public void AnubisWhine()
	{
		GameObject Clone = Instantiate(Whine, transform.position, transform.rotation) as GameObject;
	}
	
	public void AnubisBark()
	{
		// When Update calls this at the end of a strike, it resets Barking and state right after,
		// so there the call only restarts the animation, clears the player's idle timer and spawns
		// Bark1.
		state = State.Attack;
		Player.GetComponent<MainCharacter>().IdleTimer = 0f;
		AnimationBody.GetComponent<Anim>().currentFrame = 0;
		AnimationBody.GetComponent<Anim>().AnimState = 6;
		Barking = true;
		StrikeTimer = 0.5f;
		GameObject Clone = Instantiate(Bark1, transform.position, transform.rotation) as GameObject;
	}
	
	public void AnubisLoudBark()
	{
		state = State.Attack;
		Player.GetComponent<MainCharacter>().IdleTimer = 0f;
		AnimationBody.GetComponent<Anim>().currentFrame = 0;
		AnimationBody.GetComponent<Anim>().AnimState = 6;
		Barking = true;
		StrikeTimer = 0.5f;
		GameObject Clone = Instantiate(Bark2, transform.position, transform.rotation) as GameObject;
	}
	
	public void AnubisTripleBark()
	{
		state = State.Attack;
		Player.GetComponent<MainCharacter>().IdleTimer = 0f;
		AnimationBody.GetComponent<Anim>().currentFrame = 0;
		AnimationBody.GetComponent<Anim>().AnimState = 6;
		Barking = true;
		StrikeTimer = 0.5f;
		GameObject Clone = Instantiate(Bark3, transform.position, transform.rotation) as GameObject;
	}
	
	void Update () 
	{
		// Clamping keeps both timers at or above 0 and cuts any value above 10 down to 10.
		CutsceneTimer = Mathf.Clamp(CutsceneTimer - Time.deltaTime, 0, 10f);
		AlertTimer = Mathf.Clamp(AlertTimer - Time.deltaTime, 0, 10f);
		
		PlayerDistance = Vector3.Distance(Player.transform.position, transform.position);
		
		// The target is the enemy of the player's level nearest the player, picked each frame.
		Target = null;
		float closestDistance = Mathf.Infinity;
		foreach (GameObject candidate in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			// Squared distance keeps the ordering without a square root; TargetDistance is
			// measured separately below.
			float sqrDistance = (candidate.transform.position - Player.transform.position).sqrMagnitude;
			if (sqrDistance < closestDistance)
			{
				closestDistance = sqrDistance;
				Target = candidate;
			}
		}
		
		// TargetDistance still holds last frame's value here, as it is refreshed further down.
		if (Target == null || (Target != null && TargetDistance >= 30f))
		{
			if (Player.GetComponent<MainCharacter>().MenuOpen)
			{
				state = State.Sleep;
			}
		}
		// IdleTimer is also last frame's copy from the player; Sleep has no switch case, so the
		// dog does nothing until this wakes it.
		if (state == State.Sleep && Player.GetComponent<MainCharacter>().MenuOpen == false && IdleTimer <= 0f)
		{
			state = State.Idle;
		}
		
		if (Target != null)
		{
			// Measured from target to player, not to the dog; the Attack case uses it as a 4-unit
			// strike range.
			TargetDistance = Vector3.Distance(Target.transform.position, Player.transform.position);
			if (Target.GetComponent<Enemy>())
			{
				TargetType = Target.GetComponent<Enemy>().EnemyType;
			}
			else
			{
				TargetType = 0;
			}
			AttackTimer = Mathf.Clamp(AttackTimer - Time.deltaTime, 0, 100f);
			
			// Counts down in seconds, faster as the player is hurt. At Health 5 it removes 5.992
			// per second, so a reset of 10 runs out in about 1.7 seconds.
			AttackChanceTimer -= 
				(1f +
				(10f - (0.01f + Player.GetComponent<MainCharacter>().Health) +
				0.0020f))
				*	Time.deltaTime;
			
			// A new roll happens only when the timer runs out and no bark is in progress;
			// otherwise AttackChance keeps its old value.
			if (AttackChanceTimer <= 0f && !Barking)
			{
				AttackChanceRandom = 
					Random.Range(
						(0f + (10f - Player.GetComponent<MainCharacter>().Health)), 
						
						(20f + (2f * (10f - Player.GetComponent<MainCharacter>().Health))));
				
				// At Health 10 the roll lies in 0 to 20, so AttackChance lies in 0 to 64.
				AttackChance = AttackChanceRandom * 3.2f;
				AttackChanceTimer = 10f;
			}
			
			// The 10 s AlertTimer stops Alert being re-entered every frame; Alert has no switch
			// case.
			if (TargetType == 2 && state != State.Attack && AlertTimer <= 0f)
			{
				state = State.Alert;
				AlertTimer = 10f;
			}
		}
		
		if (PlayerDistance < IdleDistance)
		{
			LastMoveTime = 0.5f;
		}
		if (PlayerDistance > IdleDistance)
		{
			LastMoveTime -= Time.deltaTime;
		}
		LastMoveTime = Mathf.Clamp(LastMoveTime, 0f, 1f);
		
		switch (state)
		{
			case State.Attack:
				// Below 100 an Attack state with no bark in progress just waits for a later roll.
				if (AttackChance >= 100 && !Barking)
				{
					if (TargetDistance > 4f && Target != null)
					{
						if (Target.transform.position.x > transform.position.x)
						{
							// Moves at 6 units per second without touching LastDir, so facing is
							// not updated while closing in.
							transform.Translate(Vector3.right * 6f * Time.deltaTime);
						}
						if (Target.transform.position.x < transform.position.x)
						{
							transform.Translate(Vector3.right * -6f * Time.deltaTime);
						}
					}
					else if (TargetDistance <= 4f && Target != null)
					{
						// Set only on the first frame so the half-second countdown is not
						// restarted.
						if (!Barking)
						{
							StrikeTimer = 0.5f;
						}
						Barking = true;
					}
				}
				
				if (Barking)
				{
					AnimationBody.GetComponent<Anim>().AnimState = 6;
					StrikeTimer -= Time.deltaTime;
					if (StrikeTimer <= 0f)
					{
						// With no target the dog returns to Idle without barking; with one, the
						// bark spawns and the target is stunned for 3 s.
						if (Target != null)
						{
							AnubisBark();
							if (Target.GetComponent<Enemy>())
							{
								Target.GetComponent<Enemy>().StunTime = 3f;
							}
						}
						Barking = false;
						state = State.Idle;
					}
				}
			break;
			case State.MoveToVent:
				var distance = Vector3.Distance(Vent.transform.position, transform.position);
				if (Vent.transform.position.x > transform.position.x)
				{
					LastDir = 2;
					transform.Translate(Vector3.right * 6f * Time.deltaTime);
					AnimationBody.GetComponent<Anim>().AnimState = 2;
					AnimationBody.GetComponent<Anim>().FPS = 12f;
				}
				if (Vent.transform.position.x < transform.position.x)
				{
					LastDir = 1;
					transform.Translate(Vector3.right * -6f * Time.deltaTime);
					AnimationBody.GetComponent<Anim>().AnimState = 2;
					AnimationBody.GetComponent<Anim>().FPS = 12f;
				}
				
				if (distance <= 1f)
				{
					// Deactivating stops Update, so the dog stays gone, still in MoveToVent, until
					// reactivated.
					gameObject.SetActive(false);
				}
			break;
			
			case State.Idle:
				// Left movement uses AnimState 3 and right uses 2.
				if (PlayerDistance >= IdleDistance && LastMoveTime <= 0f)
				{
					if (Player.transform.position.x > transform.position.x)
					{
						LastDir = 2;
						transform.Translate(Vector3.right * 6f * Time.deltaTime);
						AnimationBody.GetComponent<Anim>().AnimState = 2;
						AnimationBody.GetComponent<Anim>().FPS = 12f;
					}
					if (Player.transform.position.x < transform.position.x)
					{
						LastDir = 1;
						transform.Translate(Vector3.right * -6f * Time.deltaTime);
						AnimationBody.GetComponent<Anim>().AnimState = 3;
						AnimationBody.GetComponent<Anim>().FPS = 12f;
					}
				}
				else
				{
					// The resting pose follows the last walking direction, at a slower 8 FPS.
					AnimationBody.GetComponent<Anim>().FPS = 8f;
					if (LastDir == 1)
					{
						AnimationBody.GetComponent<Anim>().AnimState = 5;
					}
					else if (LastDir == 2)
					{
						AnimationBody.GetComponent<Anim>().AnimState = 4;
					}
				}
			break;
		}
		
		if (LastDir == 1)
		{
			AnimationBody.transform.localScale = new Vector3(BaseX, AnimationBody.transform.localScale.y, AnimationBody.transform.localScale.z);
		}
		if (LastDir == 2)
		{
			AnimationBody.transform.localScale = new Vector3(-BaseX, AnimationBody.transform.localScale.y, AnimationBody.transform.localScale.z);
		}
		
		IdleTimer = Player.GetComponent<MainCharacter>().IdleTimer;
		// Runs after the switch, so these poses override the frame's animation: 4.5 to 12 s of
		// player idling gives state 1, 12 s or more gives 8.
		if (PlayerDistance <= IdleDistance && !Barking)
		{
			if (IdleTimer >= 4.5f && IdleTimer < 12f)
			{
				AnimationBody.GetComponent<Anim>().AnimState = 1;
				AnimationBody.GetComponent<Anim>().FPS = 8f;
			}
			if (IdleTimer >= 12f)
			{
				AnimationBody.GetComponent<Anim>().AnimState = 8;
				AnimationBody.GetComponent<Anim>().FPS = 8f;
			}
		}
	}
}
