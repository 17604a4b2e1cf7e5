/*
 * Runs one enemy that patrols, chases and strikes the player or a thrown bait, can be stunned,
 * follows the player through doors, and pays out soul points and willpower when killed. Awake
 * removes enemies already marked dead in the player's SaveData and scales stats by difficulty.
 * Each Update advances timers, door travel, panic drain and detection, then resolves strikes and
 * runs the state switch that moves the enemy, then AnimStatus and the death check. LateUpdate
 * compares CurrentPos, recorded at the end of Update's movement, with LastPos to set Facing, which
 * AnimStatus reads the next frame to pick the animation and Flip.
 */
using UnityEngine;

	public class Enemy : MonoBehaviour {

		bool InCombat;

		public State state;
		public AnimState animState;
		public enum State {
			Still,
			AttackPlayer,
			Patrol,
			Chase,
			Dead,
			Stunned,
			Eatting
		};
		public enum AnimState{
			WalkLeft,
			AttackLeft,
			IdleLeft,
			Dead,
			Stunned,
			Eatting
		};

	public bool FacingClaire;

	public int CollisionState;

	float CollisionTimer;

		//ENEMY PROPERTIES
		public float Runspeed;
		public bool AllSeeing;
		public bool CanChase;
		public bool Boss;
		public float StunMax;
		public int Difficulty;
		public int EnemyID;
		public int Willpower;
		public int SoulPoints;
		public bool DistanceDisable;
		public float AttackRange;
		public bool Flees;
		public float Damaged;
		public float StunTime;
		public float StunAlpha;
		public bool Flip;
		public int Facing;
		public float RunspeedModifier;
		public int EnemyType;
		//ENEMY SETTINGS
		public GameObject EnemyAnimation;
		public GameObject StunAnimation;
		public GameObject Bait;
		public GameObject Player;
		public float PlayerDistance;
		public bool PlayerIsHiding;
		public float Health;
		public float Damage;
		public Vector3 PlayerPosition;
		public float NextPatrol;
		public float PatrolSpeed;
		public float PatrolTime;
		public float AddTime;

		public float AttackCooldown;
		public bool StartAttack;

		public bool dead;

		public bool StrikeStarted;

		public Vector3 CurrentPos;
		public Vector3 LastPos;

		public float ProxVolume;
		public float ScaleX;
		public float ScaleY;
		public float ScaleZ;
		public int ClaireFacing;
		public float ClaireDamageModifier;

		//DOOR PASSING
		public GameObject TravelDoor;
		bool CheckDoorType;
		float TravelTime;
		bool BreakingDoor;

		public GameObject StrikeSound;
		public GameObject ImpactSound;
		public float DetectionRange = 10f;
		public float MaxRunspeed = 5.5f;
		public float PanicModifier = 1f;
		public float StrikeTimer = -0.1f;


	public float MaxProxVolume = 0.8f;
	/// <summary>
	/// Player is a serialized reference and must already be set, because Awake reads it. The scale
	/// captured here keeps the animation's original size, and Update re-applies it every frame with
	/// only the x sign chosen by Flip.
	/// </summary>
	void Awake () {
			MaxRunspeed = 5.5f;
			Runspeed = 5.5f;
			StrikeTimer = -0.1f;
			ScaleX = EnemyAnimation.transform.localScale.x;
			ScaleY = EnemyAnimation.transform.localScale.y;
			ScaleZ = EnemyAnimation.transform.localScale.z;


			// A 1 at this index is written when this enemy dies, so a killed enemy is removed on
			// later loads. Destroy takes effect after the frame, so the rest of Awake still runs.
			if (Player.GetComponent<SaveData>().EnemyList[EnemyID] == 1)
			{
				Destroy(gameObject);
			}

			Difficulty = Player.GetComponent<MainCharacter>().Difficulty;

			// Stats scale with difficulty. For example, Damage 10 becomes 12.5 at difficulty 1 and
			// 15 at difficulty 2. A StunMax of 4 becomes 3, or 2 for a boss, at difficulty 1. At
			// difficulty 2 a boss gets StunMax 0, which clamps every stun to 0. Other difficulty
			// values leave the stats as set.
			if (Difficulty == 1)
			{
				PanicModifier = PanicModifier * 1.25f;
				Damage = Damage * 1.25f;
				Health = Health * 1.25f;
				DetectionRange = DetectionRange * 1.25f;
				if (!Boss)
				{
					StunMax = StunMax * 0.75f;
				}

				if (Boss)
				{
					StunMax = StunMax * 0.5f;
				}
			}

			if (Difficulty == 2)
			{
				PanicModifier = PanicModifier * 1.5f;
				Damage = Damage * 1.5f;
				Health = Health * 1.6f;
				DetectionRange = DetectionRange * 1.5f;
				if (!Boss)
				{
					StunMax = StunMax * 0.5f;
				}

				if (Boss)
				{
					StunMax = 0;
				}
			}
	}

	// Use this for initialization
	void Start () {



	}

	/// <summary>
	/// FacingClaire is true when the player's movement direction points at the enemy: moving +1
	/// with the enemy at or to the right, or -1 with it at or to the left. Any other CurrentMov
	/// keeps the previous value.
	/// </summary>
	void CheckFacing()
	{
		ClaireFacing = Player.GetComponent<MainCharacter>().CurrentMov;

		if (ClaireFacing == 1)
		{
			if (transform.position.x >= Player.transform.position.x)
			{
				FacingClaire = true;
			}

			else {
				FacingClaire = false;
			}
		}

		if (ClaireFacing == -1)
		{
			if (transform.position.x <= Player.transform.position.x)
			{
				FacingClaire = true;
			}

			else {
				FacingClaire = false;
			}
		}
	}

	/// <summary>
	/// Walks the enemy toward the player's last door and counts down TravelTime. On the first call
	/// of an attempt that time is distance/5.5, the run time at 5.5 units per second, plus 2.5 s
	/// for door types 0, 1 and 3; e.g. 11 units to a type 0 door gives 4.5 s. When it expires, a
	/// type 0 or 1 door is damaged and both linked doors advance one type, 0 to 1 and 1 to 2. Type
	/// 2 or 3 moves the enemy to the linked door's x. A type 0 door therefore takes two full
	/// attempts before the enemy passes.
	/// </summary>
	void DoorPass()
	{

		if (CheckDoorType == false)
		{

			float DoorDistance = Vector3.Distance(transform.position, TravelDoor.transform.position);
			// The latch keeps TravelTime from being recomputed every frame of the same attempt; it
			// is cleared when the time runs out.
			CheckDoorType = true;

			if (TravelDoor.GetComponent<DoorTeleport>().doorType == 0)
			{
				TravelTime = 2.5f + (DoorDistance/5.5f);
			}

			if (TravelDoor.GetComponent<DoorTeleport>().doorType == 1)
			{
				TravelTime =  2.5f + (DoorDistance/5.5f);

			}

			if (TravelDoor.GetComponent<DoorTeleport>().doorType == 2)
			{
				TravelTime = 0 + (DoorDistance/5.5f);
			}

			if (TravelDoor.GetComponent<DoorTeleport>().doorType == 3)
			{
				TravelTime =  2.5f + (DoorDistance/5.5f);
			}
		}

		if (transform.position.x > TravelDoor.transform.position.x )
		{
			transform.Translate(Vector3.left * Runspeed * Time.deltaTime);

		}

		if (transform.position.x < TravelDoor.transform.position.x)
		{
			transform.Translate(Vector3.right * Runspeed * Time.deltaTime);

		}

		TravelTime = TravelTime - Time.deltaTime;

		if (TravelTime <= 0)
		{
			CheckDoorType = false;
			BreakingDoor = false;
			if (TravelDoor.GetComponent<DoorTeleport>().doorType == 0)
			{
				TravelDoor.GetComponent<DoorTeleport>().TeleportTo.GetComponent<DoorTeleport>().doorType = 1;
				TravelDoor.GetComponent<DoorTeleport>().doorType = 1;
				TravelDoor.GetComponent<DoorTeleport>().DamageDoor();

			}

			else if (TravelDoor.GetComponent<DoorTeleport>().doorType == 1)
			{
				TravelDoor.GetComponent<DoorTeleport>().TeleportTo.GetComponent<DoorTeleport>().doorType = 2;
				TravelDoor.GetComponent<DoorTeleport>().doorType = 2;
				TravelDoor.GetComponent<DoorTeleport>().DamageDoor();

			}

			else if (TravelDoor.GetComponent<DoorTeleport>().doorType == 2 || TravelDoor.GetComponent<DoorTeleport>().doorType == 3)
			{
				transform.position = new Vector3(TravelDoor.GetComponent<DoorTeleport>().TeleportTo.transform.position.x, transform.position.y, transform.position.z);
			}

		}
	}

	GameObject CollidingObject;

	GameObject Other;

	public bool CanMoveRight = true;
	public bool CanMoveLeft = true;
	public float HitRange;

	/// <summary>
	/// Blocks movement toward the side the contact is on, judged by centre x; an object at exactly
	/// the same x blocks neither side.
	/// </summary>
	void OnCollisionEnter(Collision Other)
	{
		Debug.Log("Colliding");
		CollidingObject = Other.gameObject;

		if (Other.gameObject.transform.position.x > transform.position.x)
		{
			CanMoveRight = false;
		}
		if (Other.gameObject.transform.position.x < transform.position.x)
		{
			CanMoveLeft =false;
		}
	}

	void OnCollisionExit(Collision Other)
	{
		// Unblocks a side only when the object is more than 0.25 units beyond the centre, so an
		// object leaving from near the middle leaves that side blocked.
		if (Other.gameObject.transform.position.x > transform.position.x+0.25f)
		{

			CanMoveRight = true;
		}
		if (Other.gameObject.transform.position.x < transform.position.x-0.25f)
		{

			CanMoveLeft =true;
		}

		CollidingObject = null;
	}

	// Update is called once per frame
	void Update () {


		CollisionTimer = Mathf.Clamp(CollisionTimer-Time.deltaTime, 0f, 0.1f);

		if (CollisionTimer <= 0f)
		{
			CollisionState = 0;
		}

		// Refreshed every frame, so the enemy always follows the door the player used most
		// recently; this may be null before any door is used.
		TravelDoor = Player.GetComponent<MainCharacter>().LastDoor;

		if (BreakingDoor == true)
		{

			DoorPass();

		}

		// Uses last frame's PlayerDistance, which is computed further down.
		if (PlayerDistance >= 50 && DistanceDisable)
		{
			Destroy(gameObject);
		}

		if (PlayerDistance <= HitRange && Bait == null)
		{
			Player.GetComponent<MainCharacter>().Panic = Player.GetComponent<MainCharacter>().Panic - 0.3f*PanicModifier*Time.deltaTime;
		}

		// The 15-unit radius sets and clears the shared combat flag on the player.
		if (PlayerDistance <= 15f)
		{
			InCombat = true;
			Player.GetComponent<MainCharacter>().InCombat = true;
		}

		if (InCombat == true && PlayerDistance > 15)
		{
			InCombat = false;
			Player.GetComponent<MainCharacter>().InCombat = false;
		}

		CheckFacing();

		// FlareObject sets StunTime to its remaining lifetime, and the clamp caps that at StunMax
		// before the countdown.
		StunTime = Mathf.Clamp(StunTime-=Time.deltaTime, 0f, StunMax);

		if (StunTime > 0)
		{
			state = State.Stunned;
		}

		// Reads ProxVolume before it is recalculated, so the volume lags one frame.
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MasterVolume")*PlayerPrefs.GetFloat("SFXVolume")*ProxVolume;
		// Falls off linearly and reaches 0 at 20 units. For example, 10 units gives 0.5, and
		// anything within 4 units is capped at 0.8.
		ProxVolume = Mathf.Clamp((-PlayerDistance + 20)/20, 0f, MaxProxVolume);


		if (Player.name == "Claire")
		{
			PlayerIsHiding = Player.GetComponent<MainCharacter>().Hiding;
		}
		// A bait target never counts as hiding.
		if (Bait != null)
		{
			PlayerIsHiding = false;
		}

		// A thrown bait is chased in the player's place while it lasts.
		PlayerDistance = Vector3.Distance((Bait ? Bait : Player).transform.position, transform.position);

		// && binds tighter than ||, so any one of four cases triggers an attack. These are
		// all-seeing within AttackRange, the player running within 1.25×, the lighter within half,
		// or the flashlight within 1×.
		if (AllSeeing && PlayerDistance <= AttackRange || Player.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running && PlayerDistance <= AttackRange*1.25f || Player.GetComponent<MainCharacter>().currentLight == MainCharacter.CurrentLight.Lighter && PlayerDistance <= AttackRange/2 || Player.GetComponent<MainCharacter>().FlashlightOn && PlayerDistance <= AttackRange*1)
		{
			state = State.AttackPlayer;
			if (PlayerDistance <= HitRange && Bait == null)
			{
				Player.GetComponent<MainCharacter>().Panic = Player.GetComponent<MainCharacter>().Panic - 0.3f*PanicModifier*Time.deltaTime;
			}
		}

		PlayerPosition = (Bait ? Bait : Player).transform.position;

		AttackCooldown = Mathf.Clamp(AttackCooldown - Time.deltaTime, 0f, 1.5f);

		// A strike resets the animation and runs 0.5 s, from 0.4 down to -0.1, before it resolves.
		// The player is hurt only if still within HitRange at that point. A stunned enemy starts none.
		if (PlayerDistance <= AttackRange && AttackCooldown <= 0 && Player.GetComponent<MainCharacter>().currentState != MainCharacter.CurrentState.Dead && state != State.Stunned && !PlayerIsHiding)
		{

			// The latch keeps repeated in-range frames from restarting the strike timer or the
			// animation.
			if (StrikeStarted == false)
			{

				GetComponent<Anim>().currentFrame = 0;
				StrikeTimer = 0.4f;
			}
			StrikeStarted = true;
		}

		if (StrikeStarted == true)
		{
			StrikeTimer = StrikeTimer - Time.deltaTime;

			if (StrikeTimer <= -0.1f)
			{
				StrikeStarted = false;
				// The next strike waits 1 to 1.5 s. The hit check uses 3.1 units for a boss and
				// 2.5 otherwise, and a bait target is never damaged.
				AttackCooldown = Random.Range(1f, 1.5f);
				if (Boss)
				{
					HitRange = 3.1f;
				}
				if (!Boss)
				{
					HitRange = 2.5f;
				}
				if (PlayerDistance <= HitRange && Bait == null)
				{
					Player.GetComponent<MainCharacter>().Damaged();

					GameObject StrikeInstance = Instantiate(StrikeSound, transform.position, transform.rotation) as GameObject;
					Player.GetComponent<MainCharacter>().Health = Player.GetComponent<MainCharacter>().Health - Damage;
					GameObject ImpactInstance = Instantiate(ImpactSound, Player.transform.position, Player.transform.rotation) as GameObject;
					// Parenting the impact sound to the player keeps it on the player as the
					// player moves.
					ImpactInstance.transform.parent = Player.transform;
				}
			}
		}

		// Maps animState to Anim's integer states. AttackLeft shows the strike frame only while a
		// strike is running. Dead destroys the enemy, which happens on the Update after death sets
		// animState.
		switch(animState)
		{
			case AnimState.IdleLeft:
			GetComponent<Anim>().AnimState = 5;
			break;

			case AnimState.WalkLeft:
			GetComponent<Anim>().AnimState = 2;
			break;

			case AnimState.AttackLeft:
			
			if (StrikeStarted)
			{
				GetComponent<Anim>().AnimState = 6;
			}

			if (!StrikeStarted)
			{
				GetComponent<Anim>().AnimState = 5;
			}
			break;

			case AnimState.Dead: 
			GetComponent<Anim>().AnimState = 8;
			Destroy(gameObject);
			break;
			
		}

		switch (state)
		{
			// Hides the normal graphic and stops movement. StunAlpha fades at 0.5 per second while
			// more than 2 s remain, then recovers at 0.3 per second. When the stun ends, the enemy
			// returns to Patrol at run speed 5.5 rather than MaxRunspeed.
			case State.Stunned:
			EnemyAnimation.SetActive(false);
			StunAnimation.SetActive(true);

			Runspeed = 0f;

			if (Facing == 0)
			{
				EnemyAnimation.transform.localScale = new Vector3(-EnemyAnimation.transform.localScale.x, EnemyAnimation.transform.localScale.y, EnemyAnimation.transform.localScale.z);
			}

			if (Facing == 1)
			{
				EnemyAnimation.transform.localScale = new Vector3(EnemyAnimation.transform.localScale.x, EnemyAnimation.transform.localScale.y, EnemyAnimation.transform.localScale.z);
			}



			if (StunTime > 2)
			{
				StunAlpha = StunAlpha-0.5f*Time.deltaTime;

			}
			if (StunTime <= 2)
			{
				StunAlpha = StunAlpha+0.3f*Time.deltaTime;
			}

			if (StunTime <= 0)
			{
				Runspeed = 5.5f;
				StunAlpha = 1f;
				state = State.Patrol;
				EnemyAnimation.SetActive(true);
				StunAnimation.SetActive(false);

			}
			StunAnimation.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, StunAlpha);

			break;

			case State.Dead:

			break;

			case State.Patrol: 

			// Each cycle walks for PatrolTime and then stands for AddTime. For example, 4 and 3
			// mean 4 s of walking, 3 s still, and then a new speed is picked.
			NextPatrol = NextPatrol - Time.deltaTime;

			if (NextPatrol <= 0)
			{
				// Results in 2 to MaxRunspeed in either direction. With a side blocked, the clamp
				// forces 2 units per second the other way.
				PatrolSpeed = Random.Range(-MaxRunspeed, MaxRunspeed);

				if (PatrolSpeed < 0)
				{
					if (CanMoveLeft == false)
					{
						PatrolSpeed = Mathf.Clamp(PatrolSpeed, 2f, 10f);
					}
				}

				if (PatrolSpeed > 0)
				{
					if (CanMoveRight == false)
					{
						PatrolSpeed = Mathf.Clamp(PatrolSpeed, -10f, -2f);
					}
				}

				if (PatrolSpeed > 0)
				{
					if (PatrolSpeed <= 2)
					{
						PatrolSpeed = 2;
					}
				}

				if (PatrolSpeed < 0)
				{
					if (PatrolSpeed >= -2)
					{
						PatrolSpeed = -2;
					}
				}				
					
				PatrolTime = Random.Range(0f, 10f);
				AddTime = Random.Range(0f, 8f);
				NextPatrol = PatrolTime + AddTime;
			}

			// Vector3.right × a negative speed moves left, so one expression serves both
			// directions while a blocked side stops movement.
			if (PatrolTime > 0)
			{
				if (PatrolSpeed < 0)
				{
					if (CanMoveLeft == true)
					{
						transform.Translate(Vector3.right * PatrolSpeed * Time.deltaTime);
					}
				}

				if (PatrolSpeed > 0)
				{
					if (CanMoveRight == true)
					{
						transform.Translate(Vector3.right * PatrolSpeed * Time.deltaTime);
					}
				}

				PatrolTime = PatrolTime - Time.deltaTime;
			}

			// Detection reaches the full DetectionRange when the enemy is facing the player and
			// 0.6× from behind. For example, the default 10 gives 6, or 7.5 at difficulty 1.
			if (FacingClaire == true && PlayerDistance <= DetectionRange)
			{
				state = State.AttackPlayer;
			}
			if (FacingClaire == false && PlayerDistance <= DetectionRange * 0.6f)
			{
				state = State.AttackPlayer;
			}
			break;

			case State.AttackPlayer: 
			// At 14 units or more, follows through the player's last door if within 15 units of
			// it; otherwise (or with no door used yet) gives up and patrols.
			if (PlayerDistance >= 14)
			{
				float TravelDistance = TravelDoor ? Vector3.Distance(transform.position, TravelDoor.transform.position) : 15f;

				if (TravelDistance < 15)
				{
					DoorPass();
				}

				if (TravelDistance >= 15)
				{
					state = State.Patrol;
				}

			}


			// Sets a speed of 3 only on the first attack frame; the cooldown branch below
			// overwrites it whenever Damaged is 0.
			if (StartAttack == false)
			{
				StartAttack = true;
				Runspeed = 3f;
			}

			// Damaged counts down from at most 3 s, and while it is positive a fleeing enemy runs
			// away at MaxRunspeed. Non-fleeing enemies always stay at 0.
			if (Flees)
			{
				Damaged = Mathf.Clamp(Damaged - Time.deltaTime, 0f, 3f);
			}

			if (!Flees)
			{
				Damaged = 0f;
			}

			if (Damaged <= 0f)
			{

				// Stands still during the attack cooldown and stops closing in at 2.4 units; from 14
				// on only the door is followed.
				if (AttackCooldown > 0)
				{
					Runspeed = 0f;
				}

				if (AttackCooldown <= 0)
				{
					Runspeed = MaxRunspeed;
				}
				if (PlayerDistance >= 2.4f && PlayerDistance < 14)
				{

					if (PlayerPosition.x < transform.position.x)
					{
						transform.Translate(Vector3.left * Runspeed * Time.deltaTime);
					}
					if (PlayerPosition.x > transform.position.x)
					{

						transform.Translate(Vector3.right * Runspeed * Time.deltaTime);
					}
				}
			}

			if (Damaged > 0f)
			{
				Runspeed = MaxRunspeed;
				// The direction is the reverse of the chase branch, moving away from the target's
				// side.
				if (PlayerPosition.x < transform.position.x)
				{
					transform.Translate(Vector3.right * Runspeed * Time.deltaTime);
				}
				if (PlayerPosition.x > transform.position.x)
				{

					transform.Translate(Vector3.left * Runspeed * Time.deltaTime);
				}
			}
			

			break;

			
			
		}
		// Recorded after all movement so LateUpdate can derive Facing from this frame's
		// displacement.
		CurrentPos = transform.position;

		if (state != State.Stunned)
		{
			AnimStatus();
		}

		// The dead latch grants the rewards once, and the EnemyList mark makes Awake remove this
		// enemy on later loads.
		if (Health <= 0 && dead == false)
		{
			Player.GetComponent<MainCharacter>().SoulRating = Player.GetComponent<MainCharacter>().SoulRating + SoulPoints;
			Player.GetComponent<MainCharacter>().Willpower = Player.GetComponent<MainCharacter>().Willpower + Willpower;
			Player.GetComponent<SaveData>().EnemyList[EnemyID] = 1;

			dead = true;
			state = State.Dead;
			animState = AnimState.Dead;
		}

		// Rewrites the scale every frame from the captured magnitudes: Flip false gives a negative
		// x, Flip true a positive one.
		if (Flip == false)
		{
			EnemyAnimation.transform.localScale = new Vector3(-ScaleX, ScaleY, ScaleZ);
		}
		if (Flip == true)
		{
			EnemyAnimation.transform.localScale = new Vector3(ScaleX, ScaleY, ScaleZ);
		}

	}

	/// <summary>
	/// The checks run in order. If the enemy did not move and has no cooldown or strike running, it
	/// idles. If it has none running but did move, it walks. A positive StrikeTimer gives the
	/// attack animation. Facing 1, moving right, sets Flip false and Facing 0 sets it true. During
	/// a cooldown with StrikeTimer at or below 0, no branch matches and animState stays unchanged.
	/// </summary>
	void AnimStatus()
	{
	if (CurrentPos.x == LastPos.x && AttackCooldown <= 0 && StrikeTimer <= -0.1f)
	{
		if (Facing == 1)
		{
			animState = AnimState.IdleLeft;
			Flip = false;
		}
		if (Facing == 0)
		{

		animState = AnimState.IdleLeft;
		Flip = true;
		}
	}

	else if (Facing == 0 && AttackCooldown <= 0 && StrikeTimer <= -0.1f)
	{
		animState = AnimState.WalkLeft;
		Flip = true;
	}

	else if (Facing == 1 && AttackCooldown <= 0 && StrikeTimer <= -0.1f)
	{
		animState = AnimState.WalkLeft;
		Flip = false;
	}

	else if (Facing == 1 && StrikeTimer > 0)
	{
		animState = AnimState.AttackLeft;
		Flip = false;
	}

	else if (Facing == 0 && StrikeTimer > 0)
	{
		animState = AnimState.AttackLeft;
		Flip = true;
	}
	
	}

	/// <summary>
	/// Equal x leaves Facing unchanged, so a still enemy keeps its last direction.
	/// </summary>
	void LateUpdate () {

		if (CurrentPos.x > LastPos.x)
		{
			Facing = 1;
		}
		if (CurrentPos.x < LastPos.x)
		{
			Facing = 0;
		}

		LastPos = transform.position;
	}
}
