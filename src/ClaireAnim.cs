/*
 * Animates a flipbook sprite by swapping the main texture on AnimatedObject, and matching frames
 * on ActualArm and OtherClaire, according to an integer AnimState. CheckAnim turns animStatus into
 * a frame rate, a loop flag and a last frame index. Update then picks a texture array for the
 * current AnimState and advances currentFrame every 1/FPS seconds. It also resets the frame when
 * AnimState changes, spawns footstep sounds on set frames, and runs a timed idle, breathe, random
 * and panic sequence while standing. Flip mirrors both sprites from the scale saved in Awake, and
 * PanicRating and IdleTimer are refreshed at the end of each Update for the next one.
 */
using UnityEngine;

public class ClaireAnim : MonoBehaviour {
	public GameObject ChildFootsteps;
	public GameObject AdultFootsteps;
	
	/// <summary>
	/// Set the first time the idle window is entered so currentFrame restarts once; cleared
	/// whenever AnimState leaves the standing states 4 and 5.
	/// </summary>
	private bool IdleStart;
	/// <summary>
	/// Seconds left before the next roll for a random pose; set to 2 after each roll and to 3 to 15
	/// when a random pose ends.
	/// </summary>
	public float RandomChance;
	/// <summary>
	/// Holds a 0 to 1 roll; a value of 0.85 or more starts a random pose, so about 15% of rolls
	/// succeed.
	/// </summary>
	public float RandomTimer;
	/// <summary>
	/// Seconds the random pose stays on screen, 1 to 3; breathing frames are not drawn while it is
	/// above 0.
	/// </summary>
	public float RandomTimer2;
	/// <summary>
	/// Counts down by deltaTime within 0 to 10, is set to 2.5 on every moving frame and held at 5
	/// while the back view shows; the standing phases are chosen by comparing it with IdleMin and
	/// IdleMax.
	/// </summary>
	public float IdleTimer;
	/// <summary>
	/// Counts down only during the breathing phase; when it reaches 0 the panic clip plays once.
	/// </summary>
	public float LookTimer;
	
	public enum AnimStatus {Idle, IdlePanic, IdleBreathe, IdleRandom, IdlePet, Pushing, Pulling, Attack, Walking, Running, Back, Dead}
	public AnimStatus animStatus;
	
	
	public GameObject FlashlightArm;
	public GameObject ActualArm;
	public Texture[] Arm_None;
	public Texture[] Arm_Walking;
	public Texture[] Arm_Running;
	public GameObject AnimatedObject;
	public GameObject OtherClaire;
	
	public float RandomShift;
	public bool ResetFrame;
	
	/// <summary>
	/// Rerolled on every moving frame, IdleMin in 0.2 to 2 seconds, so each stop starts its idle
	/// clip at a different time.
	/// </summary>
	public float IdleMin;
	public float IdleMax;
	/// <summary>
	/// True once the short idle clip has played; frame 2 of idleRight is then held.
	/// </summary>
	public bool IdleRan;
	
	public bool LookRan;
	/// <summary>
	/// Lower values give faster breathe and panic playback and shorter waits between panics.
	/// </summary>
	public float PanicRating;
	
	public bool Running;
	
	/// <summary>
	/// 0.374 seconds is just under three frames at 8 FPS (3 / 8 = 0.375), so idleRight frames 0 to
	/// 2 play before IdleRan is set.
	/// </summary>
	private float IdleRanTimer = 0.374f;
	
	/// <summary>
	/// frameMax is the last valid index of the active clip, not its length.
	/// </summary>
	public int currentFrame;
	public int frameMax;
	int oldframeMax;
	public float FPS = 8f;
	public Vector3 StartScale;
	
	void Awake()
	{
		// Stored once so Flip can mirror by negating x from the authored scale on each frame
		// instead of flipping the current one, which would toggle back and forth.
		StartScale = new Vector3(AnimatedObject.transform.localScale.x, AnimatedObject.transform.localScale.y, AnimatedObject.transform.localScale.z);
	}
	
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		// First tick delay; at 8 FPS the frame advances every 0.125 seconds.
		secondsToWait = 1/FPS;
	}
	
	private float secondsToWait;
	public bool Flip;
	public bool Loop;
	/// <summary>
	/// Values handled here: 2 and 3 moving, 4 and 5 standing, 6 and 7 attack, 8 death, 9 and 10
	/// push and pull, 15 back view; odd and even values pick the facing.
	/// </summary>
	public int AnimState;
	
	public Texture[] basic;
	public Texture[] walking;
	public Texture[] runRightFlare;
	public Texture[] idleRight;
	public Texture[] breathe;
	public Texture[] attackRight;
	public Texture[] panic;
	public Texture[] pet;
	public Texture[] deathAnim;
	
	public Texture[] random;
	public Texture[] side;
	public Texture[] back;
	public Texture[] front;
	public Texture[] crawling;
	public Texture[] crawlIdle;
	
	
	/// <summary>
	/// The F1, F2 and F3 sets are drawn on OtherClaire when graphicType is Young1, Young2 or
	/// Young3.
	/// </summary>
	public Texture[] idle_F1;
	public Texture[] walk_F1;
	public Texture[] run_F1;
	public Texture[] jump_F1;
	public Texture[] crawl_F1;
	public Texture[] back_F1;
	public Texture[] push_F1;
	public Texture[] pull_F1;
	
	public Texture[] idle_F2;
	public Texture[] walk_F2;
	public Texture[] back_F2;
	public Texture[] jump_F2;
	
	public Texture[] idle_F3;
	public Texture[] walk_F3;
	public Texture[] back_F3;
	public Texture[] jump_F3;
	
	/// <summary>
	/// Freezes currentFrame once a non-looping clip passes its end; cleared on any frame where Loop
	/// is true.
	/// </summary>
	public bool stop;
	/// <summary>
	/// Separate ifs on one enum value, so at most one block applies; Pushing and Pulling also force
	/// AnimState to 9 or 10, letting the status choose the state.
	/// </summary>
	void CheckAnim()
	{
		if (animStatus == AnimStatus.Pushing)
		{
			FPS = 8;
			Loop = true;
			frameMax = 7;
			AnimState = 9;
		}
		if (animStatus == AnimStatus.Pulling)
		{
			FPS = 8;
			Loop = true;
			frameMax = 7;
			AnimState = 10;
		}	
		if (animStatus == AnimStatus.Idle) { FPS = 8; Loop = false; frameMax = 2; }
		// With PanicRating 1/3, 5 / (1/3) = 15, minus 2.72 rounds to 12, giving 20 FPS; with 11/3,
		// 1.36 - 2.72 rounds to -1, giving 7 FPS.
		if (animStatus == AnimStatus.IdlePanic) { FPS = 8 + Mathf.Round((5/PanicRating)-2.72f); Loop = true; frameMax = 8; }
		if (animStatus == AnimStatus.IdlePet) { FPS = 8; Loop = true; frameMax = 2; }
		// frameMax 0 means a single still frame.
		if (animStatus == AnimStatus.IdleRandom) { FPS = 8; Loop = true; frameMax = 0; }
		if (animStatus == AnimStatus.IdleBreathe) { Loop = true; FPS = 8 + Mathf.Round((5/PanicRating)-2.72f); frameMax = 9; }
		if (animStatus == AnimStatus.Attack) { Loop = false; FPS = 8; frameMax = 2; }
		if (animStatus == AnimStatus.Walking) { Loop = true; FPS = 8; frameMax = 7; }
		if (animStatus == AnimStatus.Running) { Loop = true; FPS = 8; frameMax = 5; }
		if (animStatus == AnimStatus.Back) { Loop = true; FPS = 8; frameMax = 0; }
		if (animStatus == AnimStatus.Dead) { Loop = false; FPS = 8; frameMax = 2; }
	}
	
	public int OldAnimState;
	public bool Claire;
	public bool FootstepSpawned;
	
	// Update is called once per frame
	void Update () {
		
		// Run first so frameMax matches the status left by the previous Update before the frame is
		// range checked.
		CheckAnim();
		
		// Keeps the index in range when the clip just became shorter than the last one.
		if (currentFrame > frameMax)
		{
			currentFrame = 0;
		}
		
		// Push and pull wrap at 8 frames, indices 0 to 7, matching frameMax 7.
		if (AnimState == 9 || AnimState == 10)
		{
			if (AnimState == 9)
			{
				if (currentFrame >= 8)
				{
					currentFrame = 0;
				}
				if (currentFrame < 8)
				{
					AnimatedObject.renderer.material.mainTexture = push_F1[currentFrame];
				}
			}
			
			if (AnimState == 10)
			{
				if (currentFrame >= 8)
				{
					currentFrame = 0;
				}
				if (currentFrame < 8)
				{
					AnimatedObject.renderer.material.mainTexture = pull_F1[currentFrame];
				}
			}

		}
		
		if (AnimState == 2 || AnimState == 3)
		{
			if (AnimState == 2)
			{
				Flip = false;
			}
			if (AnimState == 3)
			{
				Flip = true;
			}			
			Loop = true;
			
			// Running draws runRightFlare on the body and Arm_Running on the arm, checking each
			// index against its own array.
			if (GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
			{
				animStatus = AnimStatus.Running;
				
				if (GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
				{
					if (currentFrame > frameMax)
					{
						currentFrame = 0;
					}
					
					if (currentFrame < runRightFlare.Length)
					{
					AnimatedObject.renderer.material.mainTexture = runRightFlare[currentFrame];
					}
					if (currentFrame < Arm_Running.Length)
					{
						ActualArm.renderer.material.mainTexture = Arm_Running[currentFrame];
					}
					
					// FootstepSpawned latches so a contact frame, which spans several Update
					// calls, spawns one sound; running steps land on frames 0 and 3, walking on 0
					// and 4.
					if (currentFrame != 0 && currentFrame != 3)
					{
						FootstepSpawned = false;
					}
					
					if (currentFrame == 0 || currentFrame == 3)
					{
						if (FootstepSpawned == false)
						{
							FootstepSpawned = true;
							if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young1)
							{
								// Young1 uses the child sound, every other graphic type the adult
								// one; pitch varies 0.95 to 1.05, and parenting keeps the sound
								// with the character.
								GameObject NewObject = Instantiate(ChildFootsteps,transform.position,transform.rotation) as GameObject;
								NewObject.GetComponent<AudioSource>().pitch = Random.Range(0.95f,1.05f);
								NewObject.transform.parent = transform;
							}
							else
							if (GetComponent<MainCharacter>().graphicType != MainCharacter.GraphicType.Young1)
							{
								GameObject NewObject = Instantiate(AdultFootsteps,transform.position,transform.rotation) as GameObject;
								NewObject.GetComponent<AudioSource>().pitch = Random.Range(0.95f,1.05f);
								NewObject.transform.parent = transform;
							}
						}
					}
				}
				
				if (currentFrame >= runRightFlare.Length)
				{
					if (Loop == false)
					{
						stop = true;
					}
					else
					{
						currentFrame = 0;
					}
				}
			}
			
			if (GetComponent<MainCharacter>().currentState != MainCharacter.CurrentState.Running)
			{
				
				animStatus = AnimStatus.Walking;
				
				if (currentFrame != 0 && currentFrame != 4)
				{
					FootstepSpawned = false;
				}
				
				if (currentFrame == 0 || currentFrame == 4)
				{
					if (FootstepSpawned == false)
					{
						FootstepSpawned = true;
						if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young1)
						{
							GameObject NewObject = Instantiate(ChildFootsteps,transform.position,transform.rotation) as GameObject;
							NewObject.GetComponent<AudioSource>().pitch = Random.Range(0.95f,1.05f);
							NewObject.transform.parent = transform;
						}
						else
						if (GetComponent<MainCharacter>().graphicType != MainCharacter.GraphicType.Young1)
						{
							GameObject NewObject = Instantiate(AdultFootsteps,transform.position,transform.rotation) as GameObject;
							NewObject.GetComponent<AudioSource>().pitch = Random.Range(0.95f,1.05f);
							NewObject.transform.parent = transform;
						}
					}
				}
				
				if (currentFrame < walking.Length)
				{
				AnimatedObject.renderer.material.mainTexture = walking[currentFrame];
				}
				if (currentFrame < Arm_Walking.Length)
				{
					ActualArm.renderer.material.mainTexture = Arm_Walking[currentFrame];
				}
				
				
			}

			// Runs for running too, so currentFrame also wraps at walking.Length.
			if (currentFrame >= walking.Length)
			{
				if (Loop == false)
				{
					stop = true;
				}
				else
				{
					currentFrame = 0;

				}
			}
			
			
			
			// Every moving frame rearms the idle sequence, so standing still always starts with
			// IdleTimer at 2.5 and a fresh LookTimer of 1 to 10 seconds.
			RandomShift = 2f;
			IdleRan = false;
			IdleMin = Random.Range(0.2f,2f);
			IdleMax = Random.Range(IdleMin+0.2f,IdleMax+2f);
			
			Loop = true;
			LookTimer = Random.Range(1f,10f);
			IdleTimer = 2.5f;
			
			
			if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young1 && !Running)
			{
				
				OtherClaire.renderer.material.mainTexture = walk_F1[currentFrame];
			}
			// The run frames are wrapped against run_F1 itself because it can be shorter than the
			// clip driving currentFrame.
			if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young1 && Running)
			{
				if (currentFrame >= run_F1.Length)
				{
					currentFrame = 0;
				}
				if (currentFrame < run_F1.Length)
				{
					OtherClaire.renderer.material.mainTexture = run_F1[currentFrame];
				}
				
			}
			
			if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young2)
			{
				OtherClaire.renderer.material.mainTexture = walk_F2[currentFrame];
			}
			if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young3)
			{
				OtherClaire.renderer.material.mainTexture = walk_F3[currentFrame];
			}
			
		}
		if (AnimState != 4 && AnimState != 5)
		{
			IdleStart = false;
		}
		if (AnimState == 4 || AnimState == 5)
		{
			
			if (AnimState == 4)
			{
				Flip = false;
			}
			if (AnimState == 5)
			{
				Flip = true;
			}
			
			Loop = true;
			
			// The frame only wraps while LookTimer is above 0; once it runs out the panic branch
			// handles frames past frameMax itself.
			if (currentFrame >= frameMax)
			{
				if (LookTimer > 0f)
				{
					if (Loop == false)
					{
						stop = true;
					}
					else
					{
						currentFrame = 0;
					}
				}
			}
			// Young types only animate OtherClaire here; Hoodie, Shirt and Gown run the timed idle
			// sequence on AnimatedObject.
			if (GetComponent<MainCharacter>().graphicType != MainCharacter.GraphicType.Hoodie && GetComponent<MainCharacter>().graphicType != MainCharacter.GraphicType.Shirt && GetComponent<MainCharacter>().graphicType != MainCharacter.GraphicType.Gown)
			{
				if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young1)
				{
					OtherClaire.renderer.material.mainTexture = idle_F1[currentFrame];
				}
				else
				if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young2)
				{
					if (currentFrame >= idle_F2.Length)
					{
						currentFrame = 0;
					}
					if (currentFrame < idle_F2.Length)
					{
						OtherClaire.renderer.material.mainTexture = idle_F2[currentFrame];
					}
				}
				else
				if (GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young3)
				{
					if (currentFrame >= idle_F3.Length)
					{
						currentFrame = 0;
					}
					if (currentFrame < idle_F3.Length)
					{
						OtherClaire.renderer.material.mainTexture = idle_F3[currentFrame];
					}
				}
				
			}
			else
			{

				// The arm is held on its first walking frame while standing.
				ActualArm.renderer.material.mainTexture = Arm_Walking[0];				
				
				// With IdleTimer counting down from 2.5, IdleMin 0.8 and IdleMax 1.5: from 2.5 to
				// 1.5 the first idle frame is held, from 1.5 to 0.8 the idle clip plays, and at 0
				// breathing starts; between 0 and IdleMin no branch runs and the last texture
				// stays.
				if (IdleTimer >= IdleMax)
				{
					IdleRan = false;
					currentFrame = 0;
					AnimatedObject.renderer.material.mainTexture = idleRight[0];
				}
				else
				if (IdleTimer > IdleMin && IdleTimer < IdleMax)
				{
					animStatus = AnimStatus.Idle;
					
					
					if (IdleStart == false)
					{
						currentFrame = 0;
						IdleStart = true;
					}
					
					
					if (IdleRan == false)
					{
						IdleRanTimer -= Time.deltaTime;
						if (IdleRanTimer <= 0)
						{
							IdleRan = true;
						}
						if (currentFrame <= 2)
						{
							AnimatedObject.renderer.material.mainTexture = idleRight[currentFrame];
						}
					}
					if (IdleRan == true)
					{
						IdleRanTimer = 0.374f;
						AnimatedObject.renderer.material.mainTexture = idleRight[2];
					}
					
				}
				else
				if (IdleTimer <= 0)
				{
					// Checked against frameMax from CheckAnim, which becomes 8 for IdlePanic on
					// the next Update.
					LookTimer -= Time.deltaTime;
					if (LookTimer > 0)
					{
						
						// Breathing is drawn unless a random pose is active or its timer still has
						// time left.
						if (animStatus != AnimStatus.IdleRandom)
						if (RandomTimer2 <= 0)
						{
							animStatus = AnimStatus.IdleBreathe;
							AnimatedObject.renderer.material.mainTexture = breathe[currentFrame];
						}
						
						// While the random pose lasts, random[0] is held; when RandomTimer2 runs
						// out, RandomChance is rerolled and breathing resumes.
						if (animStatus == AnimStatus.IdleRandom || animStatus == AnimStatus.Idle)
						{
							RandomTimer2 -= Time.deltaTime;
							AnimatedObject.renderer.material.mainTexture = random[0];
							if (RandomTimer2 <= 0)
							{
								RandomChance = Random.Range(3f,15f);
								animStatus = AnimStatus.IdleBreathe;
							}
						}
						
						// Random poses are rolled only when PanicRating is at least 3, which is
						// Panic 8 or more, once every RandomChance seconds.
						if (animStatus != AnimStatus.IdleRandom && PanicRating >= 3)
						if (RandomTimer2 <= 0)
						{
							RandomChance -= Time.deltaTime;
							if (RandomChance <= 0)
							{
								RandomChance = 2;
								RandomTimer = Random.Range(0f,1f);
								if (RandomTimer >= 0.85f)
								{
									RandomTimer = 0f;
									RandomTimer2 = Random.Range(1f,3f);
									AnimatedObject.renderer.material.mainTexture = random[0];
									animStatus = AnimStatus.IdleRandom;
								}
							}
						}
						
					}
					else
					if (LookTimer <= 0)
					{
						// The panic clip plays once: frames below frameMax are drawn, and reaching
						// frameMax sets LookRan; on the next pass LookTimer is rerolled to 1.5 to
						// 6.5 times PanicRating, for example 0.5 to about 2.2 seconds at 1/3, and
						// status returns to Idle.
						animStatus = AnimStatus.IdlePanic;
						
						if (currentFrame > frameMax)
						{
							if (LookRan == false)
							{
								currentFrame = 0;
							}
						}
						
						if (currentFrame <= frameMax && LookRan == false)
						{
							if (currentFrame < frameMax)
							{
								AnimatedObject.renderer.material.mainTexture = panic[currentFrame];
							}
							if (currentFrame >= frameMax)
							{
								LookRan = true;
							}
						}
						else
						if (LookRan == true)
						{
							LookRan = false;
							LookTimer = Random.Range(PanicRating*1.5f,PanicRating*6.5f);
							animStatus = AnimStatus.Idle;
							
						}
					}
				}
				
			}
			
		}		

		if (AnimState == 6 || AnimState == 7)
		{
			animStatus = AnimStatus.Attack;
			
			if (AnimState == 6)
			{
				Flip = true;
			}
			if (AnimState == 7)
			{
				Flip = false;
			}
			Loop = true;
			if (currentFrame >= attackRight.Length)
			{
				if (Loop == false)
				{
					stop = true;
				}
				else
				{
					currentFrame = 0;
				}
			}
			
			AnimatedObject.renderer.material.mainTexture = attackRight[currentFrame];
		}
		
		// Loop is false, so stop is set once currentFrame reaches deathAnim.Length; past that, no
		// texture is assigned and the last frame stays.
		if (AnimState == 8)
		{
			Flip = true;
			Loop = false;
			if (currentFrame >= deathAnim.Length)
			{
				if (Loop == false)
				{
					stop = true;
				}
				else
				{
					currentFrame = 0;
				}
			}
			if (currentFrame < deathAnim.Length)
			{
				AnimatedObject.renderer.material.mainTexture = deathAnim[currentFrame];
			}
		}
		
		if (AnimState == 15)
		{
			Flip = false;
			Loop = true;
			currentFrame = 0;
		}
		
		
		// Counts down every Update; the frame moves only when it reaches 0.
		secondsToWait -= Time.deltaTime;
		// OldAnimState is saved at the end of Update, so any change to AnimState restarts the new
		// clip at frame 0.
		if (AnimState != OldAnimState)
		{
			ResetFrame = true;
		}
		if (ResetFrame == true)
		{
			currentFrame = 0;
			ResetFrame = false;
		}
		if (Loop == true)
		{
			stop = false;
		}
		
		if (secondsToWait <= 0)
		{
			if (stop == false)
			{
				currentFrame++;
			}
			// Reset to a full period, so leftover time past 0 is dropped.
			secondsToWait = 1/FPS;
		}

		
		// Checking the texture as well keeps the arms hidden and IdleTimer at 5 whenever back[0]
		// is on screen, whichever branch drew it.
		if (AnimState == 15 || AnimatedObject.renderer.material.mainTexture == back[0])
		{
			IdleTimer = 5;
			Flip = false;
			AnimatedObject.renderer.material.mainTexture = back[0];
			FlashlightArm.renderer.enabled = false;
			ActualArm.renderer.enabled = false;
		}
		if (AnimState != 15 && AnimatedObject.renderer.material.mainTexture != back[0])
		{
			FlashlightArm.renderer.enabled = true;
			ActualArm.renderer.enabled = true;
		}
		
		
		
		// Both sprites share the same mirrored scale, so OtherClaire faces the same way as
		// AnimatedObject.
		if (Flip == true)
		{
			AnimatedObject.transform.localScale = new Vector3(-StartScale.x, StartScale.y, StartScale.z);
			OtherClaire.transform.localScale = new Vector3(-StartScale.x, StartScale.y, StartScale.z);
		}
		if (Flip == false)
		{
			AnimatedObject.transform.localScale = new Vector3(StartScale.x, StartScale.y, StartScale.z);
			OtherClaire.transform.localScale = new Vector3(StartScale.x, StartScale.y, StartScale.z);
		}

		// Called again so FPS, Loop and frameMax reflect status changes made during this Update
		// before the next one uses them.
		CheckAnim();
		// Float division: Panic 0 gives 1/3, Panic 10 gives 11/3.
		PanicRating = (GetComponent<MainCharacter>().Panic + 1) / 3;
		// Clamped to 0 so the check for 0 or less in the idle sequence is reached, and to 10 as an
		// upper bound.
		IdleTimer = Mathf.Clamp((IdleTimer - Time.deltaTime),0,10);
		OldAnimState = AnimState;
	}
}
