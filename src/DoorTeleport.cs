/*
 * Runs one door or teleport point. Each frame, Update measures the player's distance, advances the
 * open-delay, lockpicking and special-teleport timers, and finishes with CheckDoor, which shows
 * the interact prompt and reacts to the interact key. A normal open goes StartOpen (fade and
 * freeze), then Update's delay countdown, then OpenDoor, which wakes the target door's room, hides
 * this one, moves the player and dog to positions fixed in Awake, and may switch music or start a
 * cutscene. The Locked, Blocked and Special flags send a key press to messages, item use,
 * lockpicking or a drag counter instead. State is shared with the TeleportTo partner (room,
 * cooldown, Blocked, damage), and opened doors are written to SaveData.
 */
using UnityEngine;

public class DoorTeleport : MonoBehaviour {
	public GameObject RoomObject;
	public GameObject DestroyParticle;
	
	/// <summary>
	/// Set in the Inspector. Awake forces OpenDistance to 2.9 for side doors, and Update shows the
	/// side pose during the open delay instead of the front or back pose.
	/// </summary>
	public bool Side;
	
	//MapEnable起到了，关上房门后，地图上的堵塞效果
	public int MapEnable;
	
	/// <summary>
	/// Seconds of fade between StartOpen and OpenDoor. Update clamps DelayTimer to at most 1, so a
	/// larger value still waits only about one second.
	/// </summary>
	public float OpenDelay = 0.3f;
	public float DelayTimer;
	private bool Delaying;
	/// <summary>
	/// After Awake this always lies in (1.99, 3.5]; CheckDoor compares PlayerDistance against it to
	/// show the prompt.
	/// </summary>
	public float OpenDistance = 3.2f;
	
	public int MainID;
	
	/// <summary>
	/// Index into the player's SaveData.DoorStatus. OpenDoor records a 1 here only when DoorID is
	/// not 0, and Awake reads it back to unlock the door.
	/// </summary>
	public int DoorID;
	
	public enum level{None, MainMenu, Silent, ReduceVolume, House, School, Shelter1, Shelter2, Apartment1, Apartment2, AmusementPark1, AmusementPark2, Hospital1, Hospital0, Hospital2, Blood, Cavern, Maze, End, Calm, RedGood, RedBad, GeneralCalm, GeneralShelter, GeneralAmbience, GeneralLonely, Safe1, Safe2, Safe3, Basement, Drone1, Drone2, Drone3};
	/// <summary>
	/// None leaves the music alone; any other value makes OpenDoor set the same-named AudioManager
	/// level and call ResetMusic.
	/// </summary>
	public level Level;
	
	/// <summary>
	/// Compared with each of the player's twelve InvID slots in CheckForItem; a match consumes that
	/// item and opens a Locked door.
	/// </summary>
	public int WantItemID;
	
	/// <summary>
	/// Partner object. Its position gives the arrival point. When it also carries a DoorTeleport,
	/// its room, cooldown, Blocked and damage state are changed from here.
	/// </summary>
	public GameObject TeleportTo;
	
	/// <summary>
	/// Recomputed at the start of each Update from 3D distance, so y and z offsets count as well as
	/// x.
	/// </summary>
	public float PlayerDistance ;
	
	public Texture DamagedDoor;
	public Texture DestroyedDoor;
	/// <summary>
	/// Shared with the partner: DamageDoor sets it on both, so the second hit from either side
	/// destroys the door.
	/// </summary>
	private bool Damaged;
	
	//自动传送门用代码，不要勾选。
	//下面列的一些勾选项都是对应的门效果
	public bool Automatic;
	/// <summary>
	/// Cooldown in seconds that blocks the interact-to-open path. Update decrements it and clamps
	/// it to [0, 1].
	/// </summary>
	private float CanOpenTimer;
	public bool DoorUsed;
	public int RoomID;
	public int doorType;
	public bool EnemyPatrol;
	public bool EnemyMove;
	private bool HasItem;
	/// <summary>
	/// Slot chosen by CheckForItem. Only valid while HasItem is true.
	/// </summary>
	private int DeleteSlot;
	
	public bool SelfLocks;
	public bool FirstLock;
	
	//锁住了，用锁匙开锁
	public bool RequiresLockpick;
	
	//用撬棍撬开的门
	public bool RequiresCrowbar;
	public bool RequiresBoltCutter;
	/// <summary>
	/// Cleared by a matching key item, successful lockpicking, a SelfLocks countdown, cutscene ID
	/// 2, or a saved DoorStatus of 1.
	/// </summary>
	public bool Locked;
	
	public bool Blocked;
	
	//游戏剧情，被这个点锁起来的门。
	//勾选后额外出现效果
	public bool Special;
	/// <summary>
	/// Selects the dialogue line. The same number means different text in the Blocked, Locked and
	/// Special branches of CheckDoor; -1 and -2 trigger camera shake and the drag sequence.
	/// </summary>
	public int SpecialMessage;
	
	public int ChangeMusicID;
	public int ChangeAmbienceID;
	
	public GameObject Player;
	public GameObject Dog;
	
	//勾选的话就是门
	//不勾选的话就是其他效果
	public bool Teleports;
	
	public bool DoorOpen;
	public Vector3 ThisPosition;
	public Vector3 TeleportPosition;
	public Vector3 TeleportDog;
	public Vector3 HUDPosition;
	/// <summary>
	/// True while the prompt is shown for this door, so CheckDoor hides the shared InteractHUD only
	/// once when the player walks away.
	/// </summary>
	public bool Area;
	public bool HUDActive;
	
	public bool ChangesObjects;
	public GameObject TurnOff;
	public GameObject TurnOn;
	
	public bool IncreasesPanic;
	
	public GameObject LockedAudio;
	public GameObject OpenAudio;
	
	public bool SpecialTeleport;
	/// <summary>
	/// Set by OpenDoor's non-teleport branch. Update turns it into TeleportHasStarted and fires the
	/// real teleport once TeleportTimer falls to 1.5.
	/// </summary>
	private bool TeleportStarted;
	public bool TurnOffClaire;
	
	public bool StartCutscene;
	public int CutsceneID;
	
	private bool TeleportHasStarted;
	/// <summary>
	/// Counts down from 4 during a special teleport. The jump happens at 1.5, and the white fade
	/// and shake keep running until 0.
	/// </summary>
	public float TeleportTimer = 4f;
	
	public bool IsLockpicking;
	public float LockpickTimer;
	public Vector3 LockpickPos;
	public GameObject LockpickLoop;
	public GameObject LockpickSuccess;
	public GameObject LockpickFailed;
	public GameObject DestroyObject;
	public GameObject DestroyFirst;
	public GameObject EnableObject;
	
	/// <summary>
	/// Only Awake (SelfLocks sets 3) and the SelfLocks code in CheckDoor touch it. It unlocks the
	/// door at -3.
	/// </summary>
	public float LockTimer;
	
	public GameObject DamageSFX;
	public GameObject DestroySFX;
	//获得房间物体组件。
	//放 房门物体 给地图生成用 
	void Awake () {
		//这是把门所在房间获取出来，放到变量控制。
		RoomObject = transform.parent.gameObject;
		
		// Doors used by moving or patrolling enemies get a trigger BoxCollider added at runtime
		// and the "Door" tag. Other doors keep their collider setup and tag.
		if (EnemyMove || EnemyPatrol) {
			gameObject.AddComponent<BoxCollider>();
			GetComponent<BoxCollider>().isTrigger = true;
			tag = "Door";
		}
		
		// Forced on for every door regardless of the Inspector, so OpenDoor's non-teleport branch
		// runs only if something sets Teleports false after Awake.
		Teleports = true;
		if (SelfLocks) {
			LockTimer = 3f;
		}
		if (Side) {
			// Set before the clamps below; 2.9 is inside the allowed range, so side doors always
			// end at 2.9.
			OpenDistance = 2.9f;
		}
		// These two checks keep the range (1.99, 3.5]. Note that a too-small value jumps to the
		// maximum: 1.5 becomes 3.5, 4 becomes 3.5, and 2.5 is kept.
		if (OpenDistance <= 1.99f) {
			OpenDistance = 3.5f;
		}
		if (OpenDistance >= 3.5f) {
			OpenDistance = 3.5f;
		}
		// A door whose saved status is 1 (opened before) starts unlocked even if it is marked
		// Locked in the scene.
		if (Player.GetComponent<SaveData>().DoorStatus[DoorID] == 1 && Locked == true) {
			Locked = false;
		}
		//设置变量。
		ThisPosition  = transform.position;
		
		// Arrival points are computed once here, so moving TeleportTo later has no effect.
		// Example: target at (12, 3, 4) gives the player (12, 0, 1.5) and the dog (13, 0, 0.65).
		if (TeleportTo != null) {
			TeleportPosition = TeleportTo.transform.position;
			TeleportPosition.y = 0f;
			TeleportPosition.z = 1.5f;
			
			TeleportDog = TeleportPosition;
			TeleportDog.x ++;
			TeleportDog.z = 0.65f;
		}
	}

	void Start () {
		// Fixed once: 0.5 right of and 2 above the door, on the player's z at Start. CheckDoor
		// moves the shared InteractHUD here when this door is in range.
		HUDPosition = new Vector3(transform.position.x + 0.5f, transform.position.y + 2f, Player.transform.position.z);
		if (Player != null) {
			// OpenDoor moves this dog along with the player on every teleport.
			Dog = Player.GetComponent<MainCharacter>().Dog;
		}
	}
	
	/// <summary>
	/// The first call sets the timer to 3 and stores the player's position; Update calls it again
	/// each frame while IsLockpicking, taking one deltaTime off. At zero the door unlocks and a
	/// lockpick is spent; if the player moves first, the attempt fails.
	/// </summary>
	void StartLockpicking() {
		if (!IsLockpicking) {
		LockpickTimer = 3f;
		LockpickPos = Player.transform.position;
		IsLockpicking = true;
		}
		if (IsLockpicking == true) {
			LockpickLoop.SetActive(true);
			LockpickTimer -= Time.deltaTime;
					// Success clears Locked, Special and RequiresLockpick together, so the next
					// press goes straight through CheckDoor's open check to StartOpen.
					if (LockpickTimer <= 0) {
						LockpickLoop.SetActive(false);
						Locked = false;
						Special = false;
						RequiresLockpick = false;
						IsLockpicking = false;
						Player.GetComponent<MainCharacter>().Lockpicks --;
						GameObject Lock = Instantiate(LockpickSuccess, transform.position, transform.rotation) as GameObject;
						Lock.audio.pitch = Random.Range(0.95f, 1.05f);
						Lock.transform.parent = Player.transform;
					}
					// Any change in position ends the attempt with the failure sound. No lockpick
					// is spent and Locked stays set, so the player can try again.
					if (Player.transform.position != LockpickPos) {
						LockpickLoop.SetActive(false);
						IsLockpicking = false;
						GameObject Lock = Instantiate(LockpickFailed, transform.position, transform.rotation) as GameObject;
						Lock.audio.pitch = Random.Range(0.95f, 1.05f);
						Lock.transform.parent = Player.transform;
			}
		}
	}
	
	public void StartOpen() {
		// The target room is activated before the fade so it already exists when OpenDoor moves
		// the player there; OpenDoor activates it again.
		if (TeleportTo.GetComponent<DoorTeleport>()) {
			TeleportTo.GetComponent<DoorTeleport>().RoomObject = TeleportTo.GetComponent<DoorTeleport>().transform.parent.gameObject;
			TeleportTo.GetComponent<DoorTeleport>().RoomObject.SetActive(true);
		}
		// Starts a fast temporary fade to black on the main camera, then freezes the player until
		// OpenDoor sets CanMove back to true.
		Player.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().tempFade = true;
		Player.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().fast = true;
		Player.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().FadeToBlack();
		Player.GetComponent<MainCharacter>().CanMove = false;
		// Starts the countdown that Update turns into the OpenDoor call. With the default 0.3 the
		// jump comes about 0.3 s after the key press.
		DelayTimer = OpenDelay;
		// Also switched again in OpenDoor. Automatic and special-teleport opens skip this method
		// and rely on that second switch.
		if (TurnOn) {
			TurnOn.SetActive(true);
		}
		if (TurnOff) {
			TurnOff.SetActive(false);
		}
		
		// Automatic doors open silently. The sound is parented to the player so it travels with
		// them through the teleport.
		if (Automatic == false) {
			GameObject Open = Instantiate(OpenAudio, Player.transform.position, transform.rotation) as GameObject;
			Open.audio.pitch = Random.Range(0.95f, 1.05f);
			Open.transform.parent = Player.transform;
		}
	}
	
	/// <summary>
	/// Assumes TeleportTo is set; the first line dereferences it before the null check further
	/// down. The target room is woken here too, for the callers that skip StartOpen (automatic
	/// doors, AfterDrag). The current room is hidden only when the target door belongs to a
	/// different room, so a door that links within one room leaves that room visible.
	/// </summary>
	public void OpenDoor() {
		if (TeleportTo.GetComponent<DoorTeleport>()) {
			if (TeleportTo.GetComponent<DoorTeleport>().RoomObject == null) {
				TeleportTo.GetComponent<DoorTeleport>().RoomObject = TeleportTo.GetComponent<DoorTeleport>().transform.parent.gameObject;
				TeleportTo.GetComponent<DoorTeleport>().RoomObject.SetActive(true);
			}
			TeleportTo.GetComponent<DoorTeleport>().RoomObject.SetActive(true);
			if (TeleportTo.GetComponent<DoorTeleport>().RoomObject != RoomObject) {
				RoomObject.SetActive(false);
			}
		}
		
		if (TurnOn) {
			TurnOn.SetActive(true);
		}
		if (TurnOff) {
			TurnOff.SetActive(false);
		}
		
		// CheckDoor opens automatic doors only while DoorDelay is 0 or less, so this short delay
		// keeps the arrival door from firing at once.
		Player.GetComponent<MainCharacter>().DoorDelay = 0.05f;
		DoorUsed = true;
		
		Debug.Log("开门： " + gameObject.name);
		
		if (TeleportTo != null) {
			if (TeleportTo.GetComponent<DoorTeleport>()) {
			// LastDoor is updated only when the target is itself a door, not a plain marker
			// object.
			Player.GetComponent<MainCharacter>().LastDoor = gameObject;
			}
			if (TeleportTo.GetComponent<DoorTeleport>()) {
				// Both ends get a 0.1 s cooldown, about six frames at 60 fps, so the arrival door
				// cannot be opened again straight away by the interact key.
				TeleportTo.GetComponent<DoorTeleport>().CanOpenTimer = 0.1f;
			}
			if (TeleportTo.GetComponent<DoorTeleport>() && TeleportTo.GetComponent<DoorTeleport>().Blocked) {
				// Passing through from this side clears the partner's Blocked flag, so a door
				// blocked on the far side works once it has been used from here.
				TeleportTo.GetComponent<DoorTeleport>().Blocked = false;
			}
		}
		CanOpenTimer = 0.1f;
		
		Player.GetComponent<MainCharacter>().CanMove = true;
		
		// DoorID 0 is never saved, so doors with ID 0 do not stay unlocked across loads.
		if (DoorID != 0) {
			Player.GetComponent<SaveData>().DoorStatus[DoorID] = 1;
		}
		if (DestroyObject != null) {
			Destroy(DestroyObject);
		}
		// Adds 4 panic only on the first open, because the flag is cleared.
		if (IncreasesPanic) {
			Player.GetComponent<MainCharacter>().Panic += 4f;
			IncreasesPanic = false;
		}

		// CheckDoor shows the prompt and accepts interaction only while CanTeleport is true; this
		// class never sets it back to true.
		Player.GetComponent<MainCharacter>().CanTeleport = false;
		if (Teleports) {
			// The two enums are separate types, so each value is mapped by name; every value
			// except None has a branch. A new level needs a new branch here.
			if (Level != level.None) {
				if (Level == level.AmusementPark1) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.AmusementPark1;
				}
				else if (Level == level.AmusementPark2) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.AmusementPark2;
				}
				else if (Level == level.Apartment1) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Apartment1;
				}
				else if (Level == level.Apartment2) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Apartment2;
				}
				else if (Level == level.Blood) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Blood;
				}
				else if (Level == level.Calm) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Calm;
				}
				else if (Level == level.Cavern) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Cavern;
				}
				else if (Level == level.End) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.End;
				}
				else if (Level == level.Hospital0) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Hospital0;
				}
				else if (Level == level.Hospital1) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Hospital1;
				}
				else if (Level == level.Hospital2) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Hospital2;
				}
				else if (Level == level.House) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.House;
				}
				else if (Level == level.MainMenu) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.MainMenu;
				}
				else if (Level == level.Maze) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Maze;
				}
				else if (Level == level.RedBad) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.RedBad;
				}
				else if (Level == level.RedGood) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.RedGood;
				}
				else if (Level == level.Safe1) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Safe1;
				}
				else if (Level == level.Safe2) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Safe2;
				}
				else if (Level == level.Safe3) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Safe3;
				}
				else if (Level == level.School) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.School;
				}
				else if (Level == level.Basement) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Basement;
				}
				else if (Level == level.Shelter1) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Shelter1;
				}
				else if (Level == level.Shelter2) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Shelter2;
				}
				else if (Level == level.Silent) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Silent;
				}
				
				else if (Level == level.ReduceVolume) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.ReduceVolume;
				}
				else if (Level == level.GeneralCalm) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.GeneralCalm;
				}
				else if (Level == level.GeneralAmbience) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.GeneralAmbience;
				}
				else if (Level == level.GeneralLonely) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.GeneralLonely;
				}
				else if (Level == level.GeneralShelter) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.GeneralShelter;
				}
				
				else if (Level == level.Drone1) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Drone1;
				}
				else if (Level == level.Drone2) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Drone2;
				}
				else if (Level == level.Drone3) {
					Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Drone3;
				}
				
				Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ResetMusic();
			}
			if (TurnOffClaire) {
				Player.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.None;
			}
			Player.GetComponent<MainCharacter>().IdleTimer = 0f;
			// The audio listener is turned off while the player and dog are moved and turned on
			// again right after.
			Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioListener>().enabled = false;
			Player.transform.position = TeleportPosition;
			if (Player.GetComponent<MainCharacter>().CanMove) {
				Player.GetComponent<MainCharacter>().CanMoveLeft = true;
				Player.GetComponent<MainCharacter>().CanMoveRight = true;
			}
			Dog.transform.position = TeleportDog;
			Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioListener>().enabled = true;
			// The cutscene starts on arrival and runs only once, because StartCutscene is cleared.
			// ID 1 starts at dialogue -1 with Hospital_Awake, ID 2 uses EthanDoor, and other IDs
			// only set the running flag.
			if (StartCutscene) {
				Player.GetComponent<Cutscene>().CutsceneRunning = true;
				Player.GetComponent<Cutscene>().DialogueNumber = 0;
				StartCutscene = false;
				if (CutsceneID == 1) {
					Player.GetComponent<Cutscene>().DialogueNumber = -1;
					Player.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Awake;
				}
				if (CutsceneID == 2) {
					Player.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.EthanDoor;
				}
			}
		}
		// The special teleport does not move the player here. It freezes them and lets Update's
		// timers call OpenDoor again later, with Teleports turned on.
		if (!Teleports) {
			if (SpecialTeleport && !TeleportStarted) {
				Player.GetComponent<MainCharacter>().CanMove = false;
				TeleportStarted = true;
			}
		}
	}
	
	/// <summary>
	/// Sets HasItem and DeleteSlot by scanning slots 0 to 11 in order. Later matches overwrite
	/// earlier ones, so with the item in slots 2 and 7 slot 7 is used. Exactly one copy is
	/// consumed.
	/// </summary>
	void CheckForItem() {
		Debug.Log("门检查物品");
		HasItem = false;
		if (Player.GetComponent<MainCharacter>().InvID[0] == WantItemID) {
				HasItem = true;
				DeleteSlot = 0;
			}
		if (Player.GetComponent<MainCharacter>().InvID[1] == WantItemID) {
				HasItem = true;
				DeleteSlot = 1;
			}
		if (Player.GetComponent<MainCharacter>().InvID[2] == WantItemID) {
				HasItem = true;
				DeleteSlot = 2;
			}
		if (Player.GetComponent<MainCharacter>().InvID[3] == WantItemID) {
				HasItem = true;
				DeleteSlot = 3;
			}
		if (Player.GetComponent<MainCharacter>().InvID[4] == WantItemID) {
				HasItem = true;
				DeleteSlot = 4;
			}
		if (Player.GetComponent<MainCharacter>().InvID[5] == WantItemID) {
				HasItem = true;
				DeleteSlot = 5;
			}
		if (Player.GetComponent<MainCharacter>().InvID[6] == WantItemID) {
				HasItem = true;
				DeleteSlot = 6;
			}
		if (Player.GetComponent<MainCharacter>().InvID[7] == WantItemID) {
				HasItem = true;
				DeleteSlot = 7;
			}
		if (Player.GetComponent<MainCharacter>().InvID[8] == WantItemID) {
				HasItem = true;
				DeleteSlot = 8;
			}
		if (Player.GetComponent<MainCharacter>().InvID[9] == WantItemID) {
				HasItem = true;
				DeleteSlot = 9;
			}
		if (Player.GetComponent<MainCharacter>().InvID[10] == WantItemID) {
				HasItem = true;
				DeleteSlot = 10;
			}
		if (Player.GetComponent<MainCharacter>().InvID[11] == WantItemID) {
				HasItem = true;
				DeleteSlot = 11;
			}
		if (HasItem) {
			Player.GetComponent<MainCharacter>().InvButtons[DeleteSlot].GetComponent<InventoryButton>().ItemData();
			Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我用我的 " + Player.GetComponent<MainCharacter>().InvButtons[DeleteSlot].GetComponent<InventoryButton>().ItemText;
			Player.GetComponent<Cutscene>().StartTimer();
			Player.GetComponent<MainCharacter>().InvButtons[DeleteSlot].GetComponent<InventoryButton>().ItemText = string.Empty;
			Player.GetComponent<MainCharacter>().InvButtons[DeleteSlot].GetComponent<InventoryButton>().ItemDes = string.Empty;
			Player.GetComponent<MainCharacter>().InvID[DeleteSlot] = -1;
			Player.GetComponent<MainCharacter>().InvButtons[DeleteSlot].GetComponent<InventoryButton>().ItemNumber = -1;
		}
	}
	
	/// <summary>
	/// Hides one cell of the player's map by zeroing its int entry and deactivating its object.
	/// MapEnable picks the index and the parent Room's MapID picks the array: 1 to 4 Hospital, 5 to
	/// 6 School, 7 and up Apartment. MapID 0 or less changes nothing.
	/// </summary>
	public void UpdateMap() {
		if (MapEnable != 0) {
			//如果地图修改点不是0。
			if (MapEnable < 0) {
				//地图点小于0
				MapEnable = -MapEnable;
				if (transform.parent.GetComponent<Room>().MapID >= 1 &&  transform.parent.GetComponent<Room>().MapID <= 4) {
					//医院段
					Player.GetComponent<Map>().HospitalInt[MapEnable] = 0;
					Player.GetComponent<Map>().Hospital[MapEnable].SetActive(false);
				}
				if (transform.parent.GetComponent<Room>().MapID == 5 || transform.parent.GetComponent<Room>().MapID == 6) {
					Player.GetComponent<Map>().SchoolInt[MapEnable] = 0;
					Player.GetComponent<Map>().School[MapEnable].SetActive(false);
				}
				if (transform.parent.GetComponent<Room>().MapID >= 7) {
					Player.GetComponent<Map>().ApartmentInt[MapEnable] = 0;
					Player.GetComponent<Map>().Apartment[MapEnable].SetActive(false);
				}
				MapEnable = 0;
			}
			// A positive value is left unchanged, so the same cell is cleared again on every call.
			if (MapEnable > 0) {
				//同理
				if (transform.parent.GetComponent<Room>().MapID >= 1 &&  transform.parent.GetComponent<Room>().MapID <= 4) {
					//医院段
					Player.GetComponent<Map>().HospitalInt[MapEnable] = 0;
					Player.GetComponent<Map>().Hospital[MapEnable].SetActive(false);
				}
				if (transform.parent.GetComponent<Room>().MapID == 5 || transform.parent.GetComponent<Room>().MapID == 6) {
					Player.GetComponent<Map>().SchoolInt[MapEnable] = 0;
					Player.GetComponent<Map>().School[MapEnable].SetActive(false);
				}
				if (transform.parent.GetComponent<Room>().MapID >= 7) {
					Player.GetComponent<Map>().ApartmentInt[MapEnable] = 0;
					Player.GetComponent<Map>().Apartment[MapEnable].SetActive(false);
				}
			}

		}
	}
	
	public void CheckDoor() {
		// Automatic doors open directly through OpenDoor within 5 units, with no key press, fade,
		// delay or open sound.
		if (PlayerDistance <= 5f && Automatic && Player.GetComponent<MainCharacter>().DoorDelay <= 0f) {
			OpenDoor();
		}
		// Leaving the range only hides the prompt if this door had shown it (Area), so doors the
		// player is not near do not hide another door's prompt.
		if (PlayerDistance > OpenDistance && Area) {
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
			HUDActive = false;
			Area = false;
		}
		else if (PlayerDistance <= OpenDistance && Player.GetComponent<MainCharacter>().CanTeleport && Player.GetComponent<MainCharacter>().MoveObject == null && !Player.GetComponent<MainCharacter>().SaveArea) {
			Area = true;
			HUDActive = true;
			//HUD可以激活
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
			Player.GetComponent<MainCharacter>().InteractHUD.transform.position =  HUDPosition;
			//交互判断设置
			if (Input.GetKeyDown(Player.GetComponent<MainCharacter>().main.KeyInteract) || Input.GetKeyDown(Player.GetComponent<MainCharacter>().main.Controller_Interact)) {
				//开门
				if (CanOpenTimer <= 0 && Player.GetComponent<MainCharacter>().CanTeleport && !Locked && !Blocked && !Special && !Player.GetComponent<MainCharacter>().SaveArea && Player.GetComponent<MainCharacter>().MoveObject == null) {
					StartOpen();
				}
			}
			//没开门例子
			if (Input.GetKeyDown(Player.GetComponent<MainCharacter>().main.KeyInteract) || Input.GetKeyDown(Player.GetComponent<MainCharacter>().main.Controller_Interact)) {
				if ( Locked || Blocked || Special) {
					//给克莱尔人物显示被锁住了的情况。
					if (Blocked && !Special)  {
						if (MapEnable != 0) {
							UpdateMap();
						}
						Player.GetComponent<Cutscene>().StartTimer();
						//根据情况生成消息。
						if (SpecialMessage == -1) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：门被挡住了。 ";
						}
						if (SpecialMessage == 0) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：它的另一面被挡住了。 ";
						}
						if (SpecialMessage == 1) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：打不开了。 ";
						}
						if (SpecialMessage == 2)  {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：有人在那里，我不应该打扰他们。 ";
						}
						if (SpecialMessage == 3) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我敢肯定有人在那里。 ";
						}
						if (SpecialMessage == 4) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我能听到有人在里面咳嗽。 ";
						}
						if (SpecialMessage == 5) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：里面有台电视机。 ";
						}
						if (SpecialMessage == 6)  {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：那不是得到咖啡的正确方法。 ";
						}
						if (SpecialMessage == 7) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我不知道那通向哪里。 ";
						}
						if (SpecialMessage == 8) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：相当肯定那通向重症监护病房。 ";
						}
						if (SpecialMessage == 9) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：它锁住了。 ";
						}
						if (SpecialMessage == 10) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：那通向其他大楼。 ";
						}
						if (SpecialMessage == 11) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我不知道这里通向哪儿... ";
						}
						GameObject Lock = Instantiate(LockedAudio, Player.transform.position, transform.rotation) as GameObject;
						Lock.audio.pitch = Random.Range(0.95f, 1.05f);
						Lock.transform.parent = Player.transform;
					}
					// Also runs for doors that are Blocked or Special as well; a matching item
					// unlocks the door and opens it through OpenDoor without the fade.
					if (Locked) {
						//检测钥匙
						CheckForItem();
						if (!HasItem) {
							if (SpecialMessage == 1) {
								Player.GetComponent<Cutscene>().StartTimer();
								Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：它锁住了。我也许可以用开锁工具打开它。 ";
							}
							if (SpecialMessage == 2) {
								Player.GetComponent<Cutscene>().StartTimer();
								Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：看起来它需要某种钥匙卡。 ";
							}
						}
						// LockTimer drops only on frames with an interact press, by that frame's
						// deltaTime, so it falls slowly. At 0 or below (within 5 units) TurnOn is
						// shown and Special cleared; at -3 the door unlocks.
						if (SelfLocks) {
							LockTimer -= Time.deltaTime;
							if (LockTimer <= 0 && PlayerDistance <= 5f) {
								TurnOn.SetActiveRecursively(true);
								Special = false;
								if (LockTimer <= -3) {
									Locked = false;
								}
							}
						}
						// Runs once. Cutscene ID 2 turns the locked door into a blocked one with
						// SpecialMessage 1, so later presses show the Blocked text instead.
						if (StartCutscene) {
							Player.GetComponent<Cutscene>().CutsceneTimer = 3f;
							StartCutscene = false;
							Player.GetComponent<Cutscene>().CutsceneRunning = true;
							Player.GetComponent<Cutscene>().DialogueNumber = 0;
							if (CutsceneID == 1) {
								Player.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.SchoolStart;
							} if (CutsceneID == 2)  {
								CutsceneID = 0;
								Player.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.EthanDoor;
								Locked = false;
								Blocked = true;
								SpecialMessage = 1;
							}
							
						}
						if (!HasItem) {
							GameObject Lock = Instantiate(LockedAudio, Player.transform.position, transform.rotation) as GameObject;
							Lock.audio.pitch = Random.Range(0.95f, 1.05f);
							Lock.transform.parent = Player.transform;
						}
						if (HasItem) {
							Locked = false;
							OpenDoor();
							
						}
					}
				//特殊锁
					if (Special && !Blocked || Special && Blocked)  {
						//撬锁
						if (RequiresLockpick) {
							if (Player.GetComponent<MainCharacter>().Lockpicks >= 1)  {
								if (SpecialMessage == -1) {
									Player.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 2f;
								}
								if (SpecialMessage != -1) {
									Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：这只需要几秒钟。 ";
								}
								StartLockpicking();
								if (DestroyFirst != null) {
									DestroyFirst.SetActive(false);
								}
								if (EnableObject != null) {
									EnableObject.SetActive(true);
								}
							}
							if (Player.GetComponent<MainCharacter>().Lockpicks <= 0) {
								if (FirstLock) {
									Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我不知道我是否能找到一把钥匙。 ";
								}
								if (!FirstLock) {
									Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我没有任何开锁工具。 ";
								}
							}
						}
						//拉
						else if (SpecialMessage == -2)  {
							if (Player.GetComponent<Cutscene>().DragNumber == 3) {
								Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔;打不开！ ";
							}
							if (Player.GetComponent<Cutscene>().DragNumber == 2) {
								Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔;我不能把它... ";
							}
							if (Player.GetComponent<Cutscene>().DragNumber == 1) {
								Player.GetComponent<Cutscene>().DragNumber --;
								Blocked = false;
								Special = false;
								CanOpenTimer = 1f;
							}
							Player.GetComponent<Cutscene>().DragNumber --;
						}
						else if (SpecialMessage == 10) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：什么?门被锁住了。 ";
						}
						else if (SpecialMessage == 0) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：......";
						}
						else if (SpecialMessage == 1) {
							CutsceneID = 0;
							StartCutscene = false;
						}
						else if (SpecialMessage == 2) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我应该顺便看望一下妈妈和爸爸的房间。 ";
						}
						else if (SpecialMessage == 3) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：打不开了。 ";
						}
						else if (SpecialMessage == 4) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我不想打开它。 ";
						}
						else if (SpecialMessage == 5) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：外面是漆黑一片。我什么也看不见。 ";
						}
						else if (SpecialMessage == 7) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：这里通向图书馆，但它被锁住了。 ";
						}
						else if (SpecialMessage == 8) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：这里什么也没有。 ";
						}
						else if (SpecialMessage == 9) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：我得找到爸爸妈妈。 ";
						}
						else if (SpecialMessage == 14) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：锁链无法移动。 ";
						}
						else if (SpecialMessage == 11) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：它从另一面被卡住了。 ";
						}
						else if (SpecialMessage == 12) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：锁坏了。 ";
						}
						else if (SpecialMessage == 13) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：门从另一面被挡住了。 ";
						}
						else if (SpecialMessage == 15) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：门卡住了。 ";
						}
						else if (SpecialMessage == 16) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：那里有人吗? ";
						}
						else if (SpecialMessage == 17) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：你好?有人在吗? ";
						}
						else if (SpecialMessage == 18) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：哎哟！手柄是太烫了！ ";
						}
						else if (SpecialMessage == 20) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：那扇门烫手?我无法打开它...... ";
						}
						else if (SpecialMessage == 19) {
							Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：旋钮熔化。没办法将其打开。 ";
						}

						// Each press on a Special door plays the locked sound and restarts the
						// dialogue timer, including presses that started lockpicking or finished
						// the drag.
						GameObject Lock = Instantiate(LockedAudio, Player.transform.position, transform.rotation) as GameObject;
						Lock.audio.pitch = Random.Range(0.95f, 1.05f);
						Lock.transform.parent = Player.transform;
						Player.GetComponent<Cutscene>().StartTimer();
						// Called unconditionally here; UpdateMap does nothing when MapEnable is 0.
						UpdateMap();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Needs TeleportTo to be a DoorTeleport with a renderer. The first hit marks both ends
	/// damaged, plays DamageSFX at each, and swaps in each end's damaged texture. Any later hit
	/// from either side calls DestroyDoor.
	/// </summary>
	public void DamageDoor() {
		if (Damaged) {
			DestroyDoor();
		}
		else if (!Damaged) {
			Damaged = true;	
			TeleportTo.GetComponent<DoorTeleport>().Damaged = true;
			GameObject Damage = Instantiate(DamageSFX, transform.position, transform.rotation) as GameObject;
			GameObject Damage2 = Instantiate(DamageSFX, TeleportTo.transform.position, TeleportTo.transform.rotation) as GameObject;
			renderer.material.mainTexture = DamagedDoor;
			TeleportTo.renderer.material.mainTexture = TeleportTo.GetComponent<DoorTeleport>().DamagedDoor;
		}
	}
	
	/// <summary>
	/// Only swaps both ends to their destroyed textures and plays DestroySFX at each. Locked,
	/// Blocked and the teleport itself are not changed here.
	/// </summary>
	public void DestroyDoor() {
		renderer.material.mainTexture = DestroyedDoor;
		TeleportTo.renderer.material.mainTexture = TeleportTo.GetComponent<DoorTeleport>().DestroyedDoor;
		GameObject Destroy = Instantiate(DestroySFX, transform.position, transform.rotation) as GameObject;
		GameObject Destroy2 = Instantiate(DestroySFX, TeleportTo.transform.position, TeleportTo.transform.rotation) as GameObject;
	}
	
	void Update () {
		
		// Clamping to [0, 1] caps any OpenDelay at one second and keeps the timer from going
		// negative.
		DelayTimer = Mathf.Clamp(DelayTimer - Time.deltaTime, 0f, 1f);
		if (DelayTimer > 0f) {
			Delaying = true;
			Player.GetComponent<MainCharacter>().CanMove = false;
			if (Side) {
				Player.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().side[0];
			}
			else {
				// Front-facing outfits turn away from the player when the door's z is at or beyond
				// the player's, and toward them otherwise; Young1 and Young2 draw on OtherClaire
				// and always use back frames.
				if (Player.GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Hoodie || Player.GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Shirt || Player.GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Gown) {
					if (transform.position.z >= Player.transform.position.z) 
					{
						Player.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().back[0];
					}
					else if (transform.position.z <= Player.transform.position.z) 
					{
						Player.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().front[0];
					}
				}
				else if (Player.GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young1) {
					Player.GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().back_F1[0];
				}
				else if (Player.GetComponent<MainCharacter>().graphicType == MainCharacter.GraphicType.Young2) {
					Player.GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = Player.GetComponent<ClaireAnim>().back_F2[0];
				}
			}
		}
		// Delaying makes OpenDoor fire once, on the first frame the countdown reaches zero, and
		// not on every later frame where DelayTimer stays at 0.
		if (Delaying && DelayTimer <= 0f)  {
			OpenDoor();
			Delaying = false;
		}
		// Same [0, 1] clamp as DelayTimer. The drag branch's 1 s cooldown is the largest value set
		// anywhere in this class.
		CanOpenTimer = Mathf.Clamp(CanOpenTimer - Time.deltaTime, 0f, 1f);
		if (IsLockpicking) {
			StartLockpicking();
		}
		// Computed before CheckDoor runs at the end of this frame, so the prompt and the automatic
		// open use this frame's distance.
		PlayerDistance = Vector3.Distance(transform.position, Player.transform.position);
		// Runs before the TeleportStarted check below, so the countdown starts the frame after a
		// special teleport begins. Music is disabled each frame, and the white fade and shake
		// timers follow TeleportTimer.
		if (TeleportHasStarted) {
			Player.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Music.enabled = false;
			TeleportTimer -= Time.deltaTime;
			Player.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().WhiteTimer = TeleportTimer ;
			Player.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().CameraShakeTimer = TeleportTimer ;
			if (TeleportTimer <= 0) {
				TeleportHasStarted = false;
			}
		}
		// From 4 the jump happens after about 2.5 s, when the timer reaches 1.5. The white fade
		// and shake then keep counting for the remaining 1.5 s.
		if (TeleportStarted) {
			TeleportHasStarted = true;
			if (TeleportTimer <= 1.5f) {
				TeleportStarted = false;
				Teleports = true;
				SpecialTeleport = false;
				OpenDoor();
			}
		}
		// CheckDoor runs after all timers update, so a cooldown that reaches zero this frame
		// already allows a press this frame.
		CheckDoor();
	}
}
