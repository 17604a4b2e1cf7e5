/*
 * Drives a side-scrolling player character frame by frame. It reads keyboard and controller input
 * through key bindings held on a MainMenu, moves the transform along X, runs jumps with its own
 * gravity and floor clamp, and passes numeric animation codes to a ClaireAnim component on the
 * same object. It also keeps health, panic and sleep, which drift over time according to
 * difficulty. It manages lighter and flashlight state, battery drain feeding spot light angle,
 * intensity and range, the in-game menu screens, inventory button sync, throwables and a crowbar.
 * Update runs timers and per-outfit and per-light settings, then calls Controls, CheckWalking,
 * CheckPos and CheckLightAngle, and compares this frame's X with LastPos to settle idle state and
 * light sway.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Needs ClaireAnim and MainGUI on the same GameObject and MainMenu references in both main and
/// MainMenuData. Most GameObject fields below are dereferenced every frame without checks, so each
/// one used in Update must be assigned in the inspector.
/// </summary>
public class MainCharacter : MonoBehaviour {

/// <summary>
/// Clamped each frame to 0 through 10 + Will_Health, so each Will_Health point raises the cap by
/// one.
/// </summary>
public float Health = 10;
/// <summary>
/// Higher means calmer: MenuUpdates shows "Calm" at 8 or more and "Horrified" at 2 or less. Update
/// raises it slowly toward 10 and clamps it to 0..10.
/// </summary>
public float Panic = 10;
/// <summary>
/// Falls slowly every frame at a rate set by difficulty and is clamped to 0..10.
/// </summary>
public float Sleep = 10;
	
/// <summary>
/// Units per second used by CheckWalking. Update sets it to 10 while Running and back to 5
/// otherwise, unless an object is being pushed or pulled.
/// </summary>
public float RunSpeed = 5;
/// <summary>
/// Seconds of sprint left. It drains while Running, is clamped to 0..2.5, and refills to 2.5 only
/// when RunCooldown has reached 0 and the player is on the ground and not running.
/// </summary>
public float RunTimer = 2;

/// <summary>
/// Copied to Time.timeScale and to the music speed on every Update, so it overrides any other time
/// scale set between frames.
/// </summary>
public float GameplaySpeed = 1;

/// <summary>
/// These six modifiers are rewritten every frame from currentLight in Update. Range, intensity and
/// angle scale the spot lights, and DamageModifier scales the Will_Damage bonus in Shoot.
/// </summary>
public float RangeModifier = 1;
public float IntensityModifier = 1;
public float AngleModifier = 1;
public float BatteryDrain = 1;
public float DamageModifier = 1;
public float DamageAreaModifier = 1;

public enum CurrentLight {None, Lighter, Flashlight, Torch, SecurityLight, UltraLight}

public bool Heartbeating;

/// <summary>
/// Chosen in Start from the integer Difficulty and used in Update to set how fast Panic recovers
/// and Sleep drains.
/// </summary>
public enum GameDifficulty { Normal, Hard, Nightmare }

public bool InCombat;

	/// <summary>
	/// Seconds until the next heartbeat sound. It only counts down while in combat with Health at 4
	/// or less.
	/// </summary>
	float HeartbeatTimer;
	
	
public GameObject MainMenuData;

/// <summary>
/// 1 after moving left and 2 after moving right, as set by CheckWalking. It stays 0 until the first
/// move. Throws and CheckPos read it to pick a facing.
/// </summary>
public int WalkDir;

/// <summary>
/// Set to Health in LateUpdate, so during the next frame's Update it holds the value from the end
/// of the previous frame.
/// </summary>
float OldHealth;

/// <summary>
/// Held at 5 while Running and counted down to 0 each frame. RunTimer refills only once it reaches
/// 0, so a sprint is followed by a 5 second wait.
/// </summary>
public float RunCooldown;
	
public int InventoryID;

public bool Dragging;
public int DragItemNumber;
public int DragItemSlot;
	
	public GameObject HeartbeatSFX;

	public GameObject HeartbeatSFX2;
	public GameObject FlashlightSFX;

	public GameObject LighterSFX;
	public GameObject LighterSFX2;
	
	public enum CurrentMenu { None, MainMenu, Inventory, Map, Notes, NotesSubmenu, Skill, Dead, Escape }
	public CurrentMenu currentMenu;
	
	public enum CurrentState { Cutscene, Dragged, Idle, Walking, Running, Crawling, Pushing, Pulling, CrawlingIdle, Swimming, SwimmingIdle, Dead }
	
	public CurrentState currentState;
	
	public GameDifficulty difficulty;
	
	/// <summary>
	/// When true, Health is reset to 10 each frame before the difficulty clamp.
	/// </summary>
	public bool Inf;
	
	bool FlashSFX;

public enum GraphicType { Hoodie, Shirt, Gown, Young1, Young2, Young3, None }

public GraphicType graphicType;

public CurrentLight currentLight;

public bool CanMove;

public bool FullCombat;

public bool AttemptingRun;

public bool SaveArea;

/// <summary>
/// 0, 1 and 2 map to Normal, Hard and Nightmare in Start. Any other value leaves difficulty at its
/// default, Normal.
/// </summary>
public int Difficulty;

public int NewGamePlus;

int TempAnim;

public TextMesh HeartText;
	public TextMesh BrainText;
	public GameObject Brain;
	
	public Material Brain0;
	public Material Brain1;
	public Material Brain2;
	public Material Brain3;
	public Material Brain4;
	
	public TextMesh FlareText;
	public TextMesh BatteryText;
	public TextMesh FlashbangText;

public bool MovingObject;

/// <summary>
/// Counts down to 0 and is capped at 0.1 seconds each frame.
/// </summary>
public float DoorDelay;

/// <summary>
/// Request codes handled by Controls: 1 inventory, 2 map, 3 notes, 4 skill, 5 toggles the notes
/// subscreen. A nonzero code opens its screen even if it is already showing, and Controls resets it
/// to 0 after handling it.
/// </summary>
public int OpenID;

public bool ItemDragged;
public Texture DragItemTexture;

public GameObject ItemNote;
public GameObject ItemGet;
public GameObject ItemFail;

public GameObject MainMenuCamera;
public GameObject GlitchCamera;

/// <summary>
/// Floor height: Update snaps the player up to it, and a jump can only land at or below it unless a
/// DownCollider is present.
/// </summary>
public float GroundLevel;

public int Will_Health;
public int Will_Panic;
public int Will_Sleep;
public int Will_Battery;
public int Will_Damage;
public int Will_DogAttack;
public int Will_LockSpeed;
public int Will_Sprint;

public GameObject PhoneRinger;

/// <summary>
/// Battery charge, drained by CheckLight while the flashlight is lit and kept within 0.01..1.25. A
/// spare battery resets it to 1.
/// </summary>
public float CurrentBattery;
public float BatteryBar;
public float RoundedBattery;

/// <summary>
/// InvID, InvCount and InvButtons are parallel by slot. UpdateInventory reads the first 12 of each,
/// so each must hold at least 12 entries.
/// </summary>
public List<int> InvID;
public List<int> InvCount;
public GameObject[] InvButtons;
public List<int> Notes;

public int Lockpicks;
public int Batteries;

public GameObject LandingSound;
public GameObject JumpingSound_Kid;
public GameObject JumpingSound_Adult;

public GameObject GroundCollider;
public GameObject DownCollider;

Color BeamColor;

/// <summary>
/// DragTimer, DragLimit and DragFrame only change while currentState is Dragged.
/// </summary>
float DragTimer;
int DragLimit;
int DragFrame;

public GameObject Dog;

public GameObject AnimationBody;
public GameObject MainClaire;
public GameObject OtherClaire;

public int SoulRating;
public int Willpower;

public GameObject FlashlightEffect;
public GameObject LighterObject;

/// <summary>
/// Seconds of crawl movement left from the last Space press while Crawling.
/// </summary>
public float CrawlTimer;
	
public bool CanTeleport;

public bool HoldingFlaregun;

public bool FlashlightOn;

public bool HasLighter;
public bool HasBoltcutters;
public bool HasTorch;
public bool HasUltraLight;
public bool HasSecurity;
public bool HasRope;
public bool HasElevatorKey;

public bool HasFlashlight;
public bool HasCrowbar;
public bool HasSurgeryKey;
public bool HasBrain;

public bool MenuOpen;

public bool Hiding;

public bool InWall;

public bool CanMoveLeft;
public bool CanMoveRight;

public bool CanPickup;
public bool ItemPickedUp;

public bool JumpUp;

public int EquippedItem;
public int EquippedSlot;

/// <summary>
/// Seconds toward the next whole minute. Update carries full minutes into PlayTimeMinutes and full
/// hours into PlayTimeHours.
/// </summary>
public float TimePlayed;
public int PlayTimeHours;
public int PlayTimeMinutes;
	
	/// <summary>
	/// Jump rise budget in seconds. It starts at 0.3 and loses 1 per second, and the upward speed
	/// scales with it, so the rise slows to zero over 0.3 seconds.
	/// </summary>
	public float JumpUpAmount;
	
	public GameObject ClaireCollider;
	
	public Quaternion CorAim;
	
	public Vector3 CorrectedAim;
	
	public GameObject FlashlightArm;
	
	public GameObject FlashGraphic;
	public GameObject FlashGraphic2;
	
	public GameObject StandardArm;
	
	public Texture JumpMat;
	public Texture JumpMatF1;
	
	public Texture OldMat;
	public Texture OldMatF1;
	
	public GameObject GunAim;
	
	public GameObject HitEffect;
	
	/// <summary>
	/// Seconds of rightward drag push left, capped at 0.5. Each Space press while Dragged adds 0.2.
	/// </summary>
	float DragMove;

public int LightAngle;
	
	public GameObject FlashlightObject;
	public GameObject InteractHUD;
	
	public GameObject FlashlightBar;

public GameObject MainCamera;

public float CrowbarCooldown;
public int LightAmmo;
public int LightAmmo2;
public int BaitAmmo;

/// <summary>
/// While above 0 it locks movement and holds the Attack animation. Throws set it to 0.3 or 0.1, and
/// Update counts it down within 0..1.
/// </summary>
public float ShootCooldown;

/// <summary>
/// LastMov and CurrentMov are -1 or +1 facing values from CheckPos. A change of sign between frames
/// restarts the light sway in Update.
/// </summary>
public int LastMov;
public int CurrentMov;

public GameObject LightObject;
public GameObject LightObject2;

public GameObject SpotObject;
public GameObject SpotObject2;

public GameObject LightPixel;

public GameObject LightPixel2;

public Vector3 LightPosition;

/// <summary>
/// Horizontal light offset, kept within -3..3. It slides toward the facing side at LightTime units
/// per second.
/// </summary>
public float LightPos;

/// <summary>
/// Sway speed. It is set to 10 on a direction change and decays by 1 per second, so the light
/// swings quickly just after a turn, then eases.
/// </summary>
public float LightTime;

public float LightSpot;

public GameObject Character;

public float PosY;
public float PosZ;

/// <summary>
/// Depth lane 0, 1 or 2, turned into PosY and PosZ by CheckLayer.
/// </summary>
public int LevelLayer;

public GameObject InventoryScreen;
public GameObject EscapeScreen;
public GameObject OptionsScreen;
public GameObject MapScreen;
public GameObject NoteScreen;
public GameObject NoteSubscreen;
public GameObject SkillScreen;

public GameObject SaveMenu;

public GameObject MainMenuScreen;
public GameObject MainMenuMenus;

public GameObject InGameMenus;

/// <summary>
/// LastPos holds the position from the end of the previous Update. The idle check compares its X
/// with CurrentPos.
/// </summary>
public Vector3 LastPos;

public Vector3 CurrentPos;

public GameObject PickupObject;
/// <summary>
/// Object the player can push or pull while holding E. It must carry a DestroyableObject, since its
/// CanMoveLeft and CanMoveRight are read.
/// </summary>
public GameObject MoveObject;

/// <summary>
/// Seconds without movement input. CheckWalking adds to it, and shooting, jumping or standing on a
/// DownCollider reset it to 0.
/// </summary>
public float IdleTimer;

public GameObject Barrel;

public GameObject FlarePrefab;
public GameObject Flashbang;
public GameObject BaitPrefab;

public float UpForce;
public float ForwardForce;

public int Redeemed;
	
	/// <summary>
	/// Spot values derived at the end of Update from the light modifiers and CurrentBattery, then
	/// spread across the four light objects.
	/// </summary>
	public float SpotAngle;
	public float SpotIntensity;
	public float SpotRange;
	
	public int GameStarted;
	
	public Quaternion ShootRotation;
	
	/// <summary>
	/// Seconds before another jump is allowed. It is set to 0.3 on a jump and clamped to 0..1.
	/// </summary>
	public float JumpCooldown;
	
	/// <summary>
	/// Target of the crowbar. Only a DestroyableObject on it takes damage.
	/// </summary>
	public GameObject CollidingObject;
	
	public int DialogueNumber;

	public TextMesh DialogueText;
	public TextMesh Option1;
	public TextMesh Option2;
	public TextMesh Option3;

	public GameObject AudioPlayer;

	public MainMenu main;

	public GameObject LastDoor;

	/// <summary>
	/// Seconds between Health reaching 0 and the death screens appearing. It is set to 1.5 in
	/// Awake.
	/// </summary>
	float DeadTimer;

	public GameObject DeadScreen;

/// <summary>
/// Runs once before Start. It arms the death delay and, on a device where the GameStarted
/// preference is still unset, gives the volume preferences usable defaults.
/// </summary>
void Awake ()
{
	
	DeadTimer = 1.5f;

	
		Debug.Log("音频监听器音量： " + PlayerPrefs.GetFloat("MasterVolume"));

	// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs once per device. Any
	// volume stored as 0 or below is raised to 1, and the flag is then set so a later player
	// choice of silence is kept.
	if (PlayerPrefs.GetInt("GameStarted") == 0) {
			
			if(PlayerPrefs.GetFloat("SFXVolume")<=0){
			
				PlayerPrefs.SetFloat("SFXVolume", 1);
			
			}
			
			if(PlayerPrefs.GetFloat("MasterVolume")<=0){
			
				PlayerPrefs.SetFloat("MasterVolume", 1);
			
			}
			
			if(PlayerPrefs.GetFloat("MusicVolume")<=0){
			
				PlayerPrefs.SetFloat("MusicVolume", 1);
			
			}
			
			PlayerPrefs.SetInt("GameStarted", 1);
		}

}

	/// <summary>
	/// Seeds LastPos with the spawn position so the first Update sees no horizontal movement, then
	/// maps the Difficulty integer onto the difficulty enum.
	/// </summary>
	void Start () {

	CurrentPos = transform.position;
	LastPos = CurrentPos;

		if (Difficulty == 0) {
		
			difficulty = GameDifficulty.Normal;
		
		}
		
			if (Difficulty == 1) {
		
			difficulty = GameDifficulty.Hard;
		
		}
		
		
		if (Difficulty == 2) {
		
			difficulty = GameDifficulty.Nightmare;
		
		}
		
	}

/// <summary>
/// Snaps the player to one of three depth lanes. For example, LevelLayer 1 gives y 0 and z 1.5. Any
/// other value reuses the previous PosY and PosZ.
/// </summary>
void CheckLayer ()
{

if (LevelLayer == 0) {

PosZ = -1.5f;
PosY = 1;

}


if (LevelLayer == 1) {

PosZ = 1.5f;
PosY = 0;

}

if (LevelLayer == 2) {

PosZ = 4.5f;
PosY = -1;

}

transform.position = new Vector3 (transform.position.x, PosY, PosZ);

}

	/// <summary>
	/// Handles horizontal input for one frame. Left wins if both directions are pressed. The chosen
	/// direction sets currentState, an AnimState code (3 and 5 for left, 2 and 4 for right),
	/// WalkDir, and a translation at RunSpeed. With no input it turns walk codes into idle codes
	/// and a crawl into CrawlingIdle.
	/// </summary>
	void CheckWalking () {
		
		//向左移动
		if(Input.GetKey(KeyCode.A) || Input.GetAxisRaw("X轴 ") <= -.2f)
		{
			IdleTimer = 0;
			
			//向左奔跑
			if(Input.GetKey(main.KeySprint) || AttemptingRun || Input.GetKey(main.Controller_Sprint))
			{
				// Running needs sprint input, RunTimer left and an adult outfit (FullCombat). The
				// walking test below is its exact negation, so a frame set to Running here is not
				// turned back to Walking.
				if(RunTimer > 0 && FullCombat)
				{
						currentState = CurrentState.Running;
						GetComponent<ClaireAnim>().AnimState = 3;
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Running;
				}
			}
			
			// A crawl keeps its crawl state and animation whatever the sprint input.
			if(currentState == CurrentState.CrawlingIdle || currentState == CurrentState.Crawling)
			{
				currentState = CurrentState.Crawling;
	
			
				GetComponent<ClaireAnim>().AnimState = 0; 
			}
			
			else if((!Input.GetKey(main.KeySprint) && !Input.GetKey(main.Controller_Sprint)) || RunTimer <= 0 || !FullCombat)
			{
				
				currentState = CurrentState.Walking;
				
				GetComponent<ClaireAnim>().AnimState = 3;
		
			}
			
			WalkDir = 1;
		
			
			// State and WalkDir are updated even when a wall blocks movement, so the character
			// faces and animates toward the wall without moving.
			if(CanMoveLeft)
			{
				transform.Translate(Vector3.left * RunSpeed * Time.deltaTime);
			}
		}
		
		
		//不向左移动则相反
		else if(Input.GetKey(KeyCode.D) || Input.GetAxisRaw("X轴 ") >= .2f)
		{
			IdleTimer = 0;
			
			if(Input.GetKey(main.KeySprint) || AttemptingRun || Input.GetKey(main.Controller_Sprint))
			{
				if(RunTimer > 0 && FullCombat)
				{
						currentState = CurrentState.Running;
						
						GetComponent<ClaireAnim>().AnimState = 2;
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Running;	
				}
			}
			
			if(currentState == CurrentState.CrawlingIdle || currentState == CurrentState.Crawling)
			{
				currentState = CurrentState.Crawling;
				
	
			
				GetComponent<ClaireAnim>().AnimState = 0; 
					
			}
			
			else if((!Input.GetKey(main.KeySprint) && !Input.GetKey(main.Controller_Sprint)) || RunTimer <= 0 || !FullCombat)
			{
				
				currentState = CurrentState.Walking;
				GetComponent<ClaireAnim>().AnimState = 2;
			}
			
			
			WalkDir = 2;
			
		
			
			if(CanMoveRight)
			{
				
				transform.Translate(Vector3.right * RunSpeed * Time.deltaTime);
			}
			
			
		}
		
		else{
		

		//如果不移动则闲置
	
		if(GetComponent<ClaireAnim>().AnimState == 3)
		{	

			// Turns a moving-left code (3) into idle-left (5), and below, moving-right (2) into
			// idle-right (4), so the idle pose keeps the last facing.
			GetComponent<ClaireAnim>().AnimState = 5;
		}
		
		
		if(GetComponent<ClaireAnim>().AnimState == 2)
		{
			
			GetComponent<ClaireAnim>().AnimState = 4;
			
		}
		
		if(currentState == CurrentState.Crawling)
		{
			
			currentState = CurrentState.CrawlingIdle;
			
			GetComponent<ClaireAnim>().AnimState = -1; 
		}
		
		IdleTimer += Time.deltaTime;
		
		}
		
	}
	
	
	/// <summary>
	/// Processes at most one menu action per frame, because the branches are an else-if chain in
	/// the order inventory, map, notes, subscreen, skill, escape. Each screen key closes its own
	/// screen if it is already open and OpenID is 0. Otherwise it opens that screen, hides the
	/// others and sets MenuOpen and currentMenu.
	/// </summary>
	void Controls()
	{
		
		if(Input.GetKeyDown(main.KeyInventory) || Input.GetKeyDown(main.Controller_Inventory) || OpenID == 1)
		{
		
		// The OpenID check keeps a scripted request from toggling the inventory shut when it is
		// already open.
		if(InventoryScreen.active && OpenID == 0)
		{
			
			InGameMenus.SetActive(false);
			
			currentMenu = CurrentMenu.None;
			
			Dragging = false;
			
			InventoryScreen.SetActive(false);

			MenuOpen = false;
			
			return;
			
		}
		
		
		if(!InventoryScreen.active || OpenID == 1 )
		{
			
			// Refreshes the health, panic and ammo labels before the inventory becomes visible.
			MenuUpdates();
			
			Dragging = false;
			
			InGameMenus.SetActive(true);
			
			currentMenu = CurrentMenu.Inventory;
			
			MenuOpen = true;
			
			SkillScreen.SetActive(false);
			
			NoteScreen.SetActive(false);
			NoteSubscreen.SetActive(false);
			
			InventoryScreen.SetActive(true);
			
			MapScreen.SetActive(false);
			
			EscapeScreen.SetActive(false);
			OptionsScreen.SetActive(false);
			
		}
			
			// Clears the request so the same OpenID is not handled again next frame.
			OpenID = 0;
			
		}
		
		else if(Input.GetKeyDown(main.KeyMap) || Input.GetKeyDown(main.Controller_Map)|| OpenID == 2)
		{
		
		if(MapScreen.active && OpenID == 0)
		{
			
			Dragging = false;
			
			InGameMenus.SetActive(false);
			
			currentMenu = CurrentMenu.None;
			
			MapScreen.SetActive(false);

			MenuOpen = false;
			
			return;
			
		}
		
		
		if(!MapScreen.active || OpenID == 2)
		{
			
			Dragging = false;
			
			InGameMenus.SetActive(true);
			
			
			
			currentMenu = CurrentMenu.Map;
			
			MenuOpen = true;
			
				SkillScreen.SetActive(false);
			
			InventoryScreen.SetActive(false);
			
			MapScreen.SetActive(true);
			
			NoteScreen.SetActive(false);
			NoteSubscreen.SetActive(false);
			
	
						
EscapeScreen.SetActive(false);
			OptionsScreen.SetActive(false);
			
		}
			
			OpenID = 0;
			
		}
		
		else if(Input.GetKeyDown(main.KeyNotes) || Input.GetKeyDown(main.Controller_Notes) || OpenID == 3)
		{
		
		if(NoteScreen.active && OpenID == 0)
		{
			
			Dragging = false;
			
			InGameMenus.SetActive(false);
			
			currentMenu = CurrentMenu.None;
			
			NoteScreen.SetActive(false);

			MenuOpen = false;
			
			return;
			
		}
		
		
		if(!NoteScreen.active || OpenID == 3)
		{
			
			Dragging = false;
			
			InGameMenus.SetActive(true);
			
			currentMenu = CurrentMenu.Notes;
			
			MenuOpen = true;
			
			NoteScreen.SetActive(true);
			NoteSubscreen.SetActive(false);
			
				SkillScreen.SetActive(false);
			
			InventoryScreen.SetActive(false);
			
			MapScreen.SetActive(false);
			
				
EscapeScreen.SetActive(false);
			OptionsScreen.SetActive(false);
			
		}
			
			OpenID = 0;
			
		}
		
		
		
		else if(OpenID == 5)
		{
		
		// OpenID 5 comes only from other scripts. It flips between the note list and a single-note
		// subscreen and leaves MenuOpen as it is.
		if(NoteSubscreen.active)
		{
			
			Dragging = false;
			
			NoteSubscreen.SetActive(false);
			NoteScreen.SetActive(true);
			
			currentMenu = CurrentMenu.Notes;
	
		}
		
		else if(!NoteSubscreen.active)
		{
			
			Dragging = false;
			
			NoteSubscreen.SetActive(true);
			NoteScreen.SetActive(false);
			
			currentMenu = CurrentMenu.NotesSubmenu;
		
		}
			
			OpenID = 0;
			
		}
		
		else if(Input.GetKeyDown(main.KeySkill) || Input.GetKeyDown(main.Controller_Skill) || OpenID == 4)
		{
		
		if(SkillScreen.active && OpenID == 0)
		{
			
			Dragging = false;
			
			InGameMenus.SetActive(false);
			
			currentMenu = CurrentMenu.None;
			
			SkillScreen.SetActive(false);

			MenuOpen = false;
			
			return;
			
		}
		
		
		if(!SkillScreen.active || OpenID == 4)
		{
			
			Dragging = false;
			
			InGameMenus.SetActive(true);
			
			
			
			currentMenu = CurrentMenu.Skill;
			
			MenuOpen = true;
			
			InventoryScreen.SetActive(false);
			
			SkillScreen.SetActive(true);
			MapScreen.SetActive(false);
			
			NoteScreen.SetActive(false);
			NoteSubscreen.SetActive(false);
			
			EscapeScreen.SetActive(false);
			OptionsScreen.SetActive(false);

			
		}
			
			OpenID = 0;
			
		}
		
		
		else if(Input.GetKeyDown(main.KeyEscape) || Input.GetKeyDown(main.Controller_Escape))
		{
		
		// Escape is ignored here while the main menu screen is up. It backs out one layer at a
		// time: the subscreen returns to notes, then open screens close, then the escape screen
		// closes, and only with nothing open does it open the escape screen.
		if(!MainMenuScreen.activeSelf)
		{
		
		if(NoteSubscreen.active)
		{
			Dragging = false;
			
			NoteSubscreen.SetActive(false);
			NoteScreen.SetActive(true);
			EscapeScreen.SetActive(false);
			
			currentMenu = CurrentMenu.Notes;
			
			OpenID = 0;
			
			return;
			
		}
		
		
		if(MapScreen.active || InventoryScreen.active || OptionsScreen.active || NoteScreen.active)
		{
			
			Debug.Log("关闭所有菜单 ");
			
			Dragging = false;
			OpenID = 0;
			
			InGameMenus.SetActive(false);
			
			MenuOpen = false;
			NoteScreen.SetActive(false);
			NoteSubscreen.SetActive(false);
			MapScreen.SetActive(false);
			EscapeScreen.SetActive(false);
			InventoryScreen.SetActive(false);
			OptionsScreen.SetActive(false);
			
			currentMenu = CurrentMenu.None;
			
			return;
			
		}
		
		if(EscapeScreen.active)
		{
			
			Debug.Log("关闭逃生菜单 ");
			
			Dragging = false;
			OpenID = 0;
			
			InGameMenus.SetActive(false);
			
			currentMenu = CurrentMenu.None;
			MenuOpen = false;
			
			EscapeScreen.SetActive(false);
			
			return;
			
		}
		
		
		if(!EscapeScreen.active)
		{
		
		Debug.Log("打开逃生菜单 ");
		
		Dragging = false;
		OpenID = 0;
			
		InGameMenus.SetActive(false);
			
		currentMenu = CurrentMenu.Escape;
			
			MenuOpen = true;
			
			NoteScreen.SetActive(false);
			NoteSubscreen.SetActive(false);
			MapScreen.SetActive(false);
			
			EscapeScreen.SetActive(true);
			InventoryScreen.SetActive(false);
			OptionsScreen.SetActive(false);
			
			
		}
		
		}
		
		
		}


	}
	
	
	/// <summary>
	/// Update writes Time.timeScale from GameplaySpeed every frame, so the value set here lasts
	/// only until the next Update.
	/// </summary>
	void Pause()
	{
		
		Time.timeScale = 0;

			
		
	}
	
	void UnPause()
	{
		
		Time.timeScale = 1;

		
	}
	
	 /// <summary>
	 /// The cooldown is set before the target check, so a swing at nothing still costs one second.
	 /// Each swing takes 1 from a DestroyableObject's Health.
	 /// </summary>
	 void Crowbar(){
	
	CrowbarCooldown = 1;
	
	if(CollidingObject != null && CollidingObject.GetComponent<DestroyableObject>())
	{
		CollidingObject.GetComponent<DestroyableObject>().Health -= 1;
	}
	
	}
	
	
	/// <summary>
	/// Spawns bait at the player with ShootRotation and keeps it from colliding with the player
	/// collider. The prefab must carry both Bait and FlareObject. Facing left (WalkDir 1) negates
	/// its Speed and MoveStart. It uses one BaitAmmo and locks movement for 0.1 seconds.
	/// </summary>
	void ThrowBait(){
	
	GameObject bait = Instantiate(BaitPrefab, transform.position, ShootRotation) as GameObject;
	
	
	Physics.IgnoreCollision(bait.collider, ClaireCollider.collider);
	
	
	bait.GetComponent<Bait>().Player = this.gameObject;

	
	if(WalkDir == 1)
	{
		GetComponent<ClaireAnim>().AnimState = 6;
		bait.GetComponent<FlareObject>().Speed = -bait.GetComponent<FlareObject>().Speed;
		bait.GetComponent<FlareObject>().MoveStart = -bait.GetComponent<FlareObject>().MoveStart;
	}
	
	if(WalkDir == 2)
	{
		GetComponent<ClaireAnim>().AnimState = 7;
	}
	
	BaitAmmo -= 1;
	
	ShootCooldown = .1f;
	
	
	}
	
	 /// <summary>
	 /// Spawns a flare that ignores the player collider, plays throw animation 6 or 7 by facing,
	 /// and negates the FlareObject Speed and MoveStart when facing right (WalkDir 2).
	 /// </summary>
	 void Throw(){
	
	GameObject flare = Instantiate(FlarePrefab, transform.position, ShootRotation) as GameObject;
	
	
	Physics.IgnoreCollision(flare.collider, ClaireCollider.collider);

	
	if(WalkDir == 1)
	{
		
		GetComponent<ClaireAnim>().AnimState = 6;
	}
	
	if(WalkDir == 2)
	{
		
		GetComponent<ClaireAnim>().AnimState = 7;
		flare.GetComponent<FlareObject>().Speed = -flare.GetComponent<FlareObject>().Speed;
		flare.GetComponent<FlareObject>().MoveStart = -flare.GetComponent<FlareObject>().MoveStart;
	}
	
	GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Attack;

	
	// Throw height follows the mouse height on screen: (y / height) * 10 + 3. A cursor at mid
	// screen gives 8, the bottom 3 and the top 13. The clamp to 0..20 only matters when the cursor
	// is outside the window.
	UpForce = (Input.mousePosition.y/Screen.height)*2*5+3;
	
	UpForce = Mathf.Clamp(UpForce, 0, 20);
	
	flare.rigidbody.AddForce(Vector3.up*UpForce, ForceMode.Impulse);
	
	LightAmmo -= 1;
	
	ShootCooldown = .3f;
	
	
	}
	
	 /// <summary>
	 /// Same spawn pattern as Throw for the flashbang, except that collision is ignored with this
	 /// object's own collider and the motion is negated when facing left (WalkDir 1). It uses one
	 /// LightAmmo2 and locks movement for 0.3 seconds.
	 /// </summary>
	 void Throw2(){
	
	GameObject flashbang = Instantiate(Flashbang, transform.position, ShootRotation) as GameObject;
	
	
	Physics.IgnoreCollision(flashbang.collider, this.collider);
	
	
	if(WalkDir == 1)
	{
		GetComponent<ClaireAnim>().AnimState = 6;
		flashbang.GetComponent<FlareObject>().Speed = -flashbang.GetComponent<FlareObject>().Speed;
		flashbang.GetComponent<FlareObject>().MoveStart = -flashbang.GetComponent<FlareObject>().MoveStart;
	}
	
	if(WalkDir == 2)
	{
		GetComponent<ClaireAnim>().AnimState = 7;
	}
	
	LightAmmo2 -= 1;
	
	ShootCooldown = .3f;
	
	
	}
	
	/// <summary>
	/// Casts a ray along the flashlight arm's forward axis and damages the first Enemy-tagged
	/// collider it hits. That object must carry an Enemy component. The flash effect spawns whether
	/// or not anything was hit.
	/// </summary>
	void Shoot()
	{
		
		RaycastHit hit;
		hit = new RaycastHit();
		Ray bulletRay = new Ray(FlashlightArm.transform.position, FlashlightArm.transform.forward);
		
		//有射线通过则发射并创建效果
		if(Physics.Raycast (bulletRay, out hit))
		{						
			
			//命中敌人则造成伤害
			if(hit.collider.gameObject.CompareTag("Enemy"))
			{
				// Damage is 2 * (1 + Will_Damage * 0.2 * DamageModifier). With Will_Damage 2 and
				// the flashlight (modifier 1), that is 2 * 1.4 = 2.8. With no light or the lighter
				// the modifier is 0, so the damage stays at 2.
				hit.collider.gameObject.GetComponent<Enemy>().Health -= 2*(1+Will_Damage*0.2f*DamageModifier);
			}
			
			
		}
		
		CorrectedAim = FlashlightArm.GetComponent<FlashlightAim>().CorrectAim3D;
		CorAim.eulerAngles = CorrectedAim;
		
	
		if(FlashlightEffect != null){
		
		GameObject flame = Instantiate(FlashlightEffect, GunAim.transform.position, CorAim) as GameObject;
		
		}
		
		Debug.Log("发射燃烧棒");
		
		ShootCooldown = .1f;
		
	
	}
	
	/// <summary>
	/// Turns WalkDir into a ±1 facing: 2 gives +1 and 1 gives -1. Before the first move (WalkDir
	/// 0), CurrentMov keeps its previous value.
	/// </summary>
	void CheckPos()
	{
		
		if(WalkDir == 2)
		{
		CurrentMov = 1;
		}
		
		
		if(WalkDir == 1)
		{
		CurrentMov = -1;
		}
		
	}
	/// <summary>
	/// Chooses currentLight from FlashlightOn and which lights the player owns, then calls
	/// CheckLight to show the matching objects and drain the battery. If the player owns neither a
	/// flashlight nor a lighter, currentLight is left unchanged. Update calls it every frame.
	/// </summary>
	public void CheckLightAngle()
	{
		
		if(FlashlightOn == false)
		{
		
		
		if(HasFlashlight == false && HasLighter == true)
		{
			
			currentLight = CurrentLight.None;
			
		}
		
		if(HasFlashlight == true)
		{
			
			currentLight = CurrentLight.Lighter;
			
		}
		
		GetComponent<ClaireAnim>().ActualArm.renderer.enabled = true;
		
	LighterObject.SetActive(false);
	FlashlightObject.SetActive(false);
	SpotObject.SetActive(false);
	
		
		}
		
		else if(FlashlightOn == true)
		{
			
			if(HasFlashlight == true)
		{
			
			currentLight = CurrentLight.Flashlight;
			
		}
		
		if(HasFlashlight == false && HasLighter == true)
		{
			
			currentLight = CurrentLight.Lighter;
			
		}
			
			
		}
	
	CheckLight();
	
	}
	
	/// <summary>
	/// Shows the light objects for currentLight, hiding the plain arm renderer for lighter and
	/// flashlight. While the flashlight is lit it drains CurrentBattery by 0.006 per second, which
	/// takes about 165 seconds from 1 down to the 0.01 floor.
	/// </summary>
	void CheckLight()
	{
		if(currentLight == CurrentLight.Lighter || currentLight == CurrentLight.Flashlight)
		{
		
		GetComponent<ClaireAnim>().ActualArm.renderer.enabled = false;
		
		}
		
		
		if(FlashlightOn && currentLight == CurrentLight.Flashlight)
		{
			
			LightObject.SetActive(true);
			LightObject2.SetActive(true);
			
			LightPixel.SetActive(true);
			LightPixel2.SetActive(true);
			
			CurrentBattery = Mathf.Clamp(CurrentBattery-=(.006f*Time.deltaTime), .01f, 1.25f);
			
			
			// At the floor, a spare battery is used up and the charge reset to 1. With no spares,
			// the light falls back to the lighter.
			if(CurrentBattery <= .01f)
			{
				
				if(Batteries <= 0)
				{
					
					currentLight = CurrentLight.Lighter;
					
				}
				
				if(Batteries > 0)
				{
					
					
					Batteries -=1;
					
					CurrentBattery = 1;
					
				}
				
			}
			
			
			// Flicker speed rises as the battery empties: 8 / CurrentBattery within 8..30. A full
			// battery gives 8, half charge gives 16, and 0.2 would give 40, so it stops at 30.
			LightObject.GetComponent<LightFlicker>().changeSpeed = Mathf.Clamp(8/CurrentBattery, 8, 30);
			LightObject2.GetComponent<LightFlicker>().changeSpeed = Mathf.Clamp(8/CurrentBattery, 8, 30);
			
			SpotObject.GetComponent<LightFlicker>().changeSpeed = Mathf.Clamp(8/CurrentBattery, 8, 30);
			SpotObject2.GetComponent<LightFlicker>().changeSpeed = Mathf.Clamp(8/CurrentBattery, 8, 30);
			
		}
		
		if(FlashlightOn == false && currentLight == CurrentLight.Flashlight)
		{
		
		LightObject.SetActiveRecursively(false);
		LightPixel.SetActiveRecursively(false);
		
		LightObject2.SetActiveRecursively(false);
		LightPixel2.SetActiveRecursively(false);
		}
		
		if(currentLight == CurrentLight.Lighter)
		{
			
			LighterObject.SetActive(true);
			
			FlashlightArm.SetActiveRecursively(false);
			
			FlashlightObject.SetActive(false);
			SpotObject.SetActive(false);
			
			LightObject2.SetActiveRecursively(false);
			
			
			
		}
		
		if(currentLight == CurrentLight.Flashlight)
		{
			
			LighterObject.SetActive(false);
			
			FlashlightArm.SetActiveRecursively(true);
			
			LightObject2.SetActiveRecursively(true);
			
			FlashlightObject.SetActive(true);
			SpotObject.SetActive(true);
			
			

		}
		
	}
	
	
	//伤害角色
	public void Damaged()
	{

		
		// Spawns the hit effect at the player and negates its X scale to mirror it horizontally.
		GameObject hit = Instantiate(HitEffect, transform.position, transform.rotation) as GameObject;
		hit.transform.localScale = new Vector3 (-hit.transform.localScale.x, hit.transform.localScale.y, hit.transform.localScale.z);
		
	}
	
	/// <summary>
	/// Copies item id and count for slots 0 to 11 onto the matching buttons. Fewer than 12 entries
	/// in any of the three collections throws an index error, and extra entries are ignored.
	/// </summary>
	public void UpdateInventory()
	{
		
		InvButtons[0].GetComponent<InventoryButton>().ItemNumber = InvID[0];
		InvButtons[1].GetComponent<InventoryButton>().ItemNumber = InvID[1];
		InvButtons[2].GetComponent<InventoryButton>().ItemNumber = InvID[2];
		InvButtons[3].GetComponent<InventoryButton>().ItemNumber = InvID[3];
		InvButtons[4].GetComponent<InventoryButton>().ItemNumber = InvID[4];
		InvButtons[5].GetComponent<InventoryButton>().ItemNumber = InvID[5];
		InvButtons[6].GetComponent<InventoryButton>().ItemNumber = InvID[6];
		InvButtons[7].GetComponent<InventoryButton>().ItemNumber = InvID[7];
		InvButtons[8].GetComponent<InventoryButton>().ItemNumber = InvID[8];
		InvButtons[9].GetComponent<InventoryButton>().ItemNumber = InvID[9];
		InvButtons[10].GetComponent<InventoryButton>().ItemNumber = InvID[10];
		InvButtons[11].GetComponent<InventoryButton>().ItemNumber = InvID[11];
		
		
		InvButtons[0].GetComponent<InventoryButton>().ItemCount = InvCount[0];
		InvButtons[1].GetComponent<InventoryButton>().ItemCount = InvCount[1];
		InvButtons[2].GetComponent<InventoryButton>().ItemCount = InvCount[2];
		InvButtons[3].GetComponent<InventoryButton>().ItemCount = InvCount[3];
		InvButtons[4].GetComponent<InventoryButton>().ItemCount = InvCount[4];
		InvButtons[5].GetComponent<InventoryButton>().ItemCount = InvCount[5];
		InvButtons[6].GetComponent<InventoryButton>().ItemCount = InvCount[6];
		InvButtons[7].GetComponent<InventoryButton>().ItemCount = InvCount[7];
		InvButtons[8].GetComponent<InventoryButton>().ItemCount = InvCount[8];
		InvButtons[9].GetComponent<InventoryButton>().ItemCount = InvCount[9];
		InvButtons[10].GetComponent<InventoryButton>().ItemCount = InvCount[10];
		InvButtons[11].GetComponent<InventoryButton>().ItemCount = InvCount[11];
		
	}
	
	/// <summary>
	/// Turns Health and Panic into labels. Health steps down every 2 points from "Healthy" at 10 or
	/// more, and Health above 10 from Will_Health still reads "Healthy". Panic bands share edges:
	/// exactly 8 is "Calm", 6 is "Shaken" and 4 is "Scared". It also prints flare, flashbang and
	/// battery counts.
	/// </summary>
	void MenuUpdates()
	{
		
		
		if(Health >= 10)
		{
			HeartText.text = "Healthy";
		}
		
			if(Health < 10 && Health >= 8)
		{
			HeartText.text = "Great";
		}
		
			if(Health < 8 && Health >= 6)
		{
			HeartText.text = "Good";
		}
		
		
		if(Health < 6 && Health >= 4)
		{
			HeartText.text = "Fair";
		}
		
			if(Health < 4 && Health >= 2)
		{
			HeartText.text = "Weak";
		}
		
			if(Health < 2 && Health >= 0)
		{
			HeartText.text = "Dying";
		}
		
		if(Panic >= 8)
		{
			Brain.renderer.material = Brain0;
			BrainText.text = "Calm";
		}
		
		if(Panic > 6 && Panic < 8)
		{
			Brain.renderer.material = Brain1;
			BrainText.text = "Anxious";
		}
		
		if(Panic > 4 && Panic <= 6)
		{
			Brain.renderer.material = Brain2;
			BrainText.text = "Shaken";
		}
		
		if(Panic > 2 && Panic <= 4)
		{
			Brain.renderer.material = Brain3;
			BrainText.text = "Scared";
		}
		
		if(Panic <= 2)
		{
			Brain.renderer.material = Brain4;
			BrainText.text = "Horrified";
		}
		
		
		FlareText.text = "x " + LightAmmo;
		
		FlashbangText.text = "x " + LightAmmo2;
		
		BatteryText.text = "x " + Batteries;
		
		
	}

	void Update() {



		// The heartbeat plays only in combat at Health 4 or less. The countdown drops each frame,
		// and when it runs out a sound is spawned as a child of the player.
		if(InCombat == true && Health <= 4)
		{
		HeartbeatTimer -= Time.deltaTime;
		
		
		if(HeartbeatTimer <= 0)
		{
			
			
			// Louder as health falls: 1 - Health / 4 within 0.3..1. Health 4 gives 0.3, Health 2
			// gives 0.5 and Health 0 gives 1.
			float VolumeMod = Mathf.Clamp(1-(Health/4), .3f,1.0f);
			
		// The Health 3 split picks one of two heartbeat sounds. The two tests are exclusive, so
		// each beat spawns one sound.
		if(Health >= 3)
		{
			
			
			
		
		GameObject heartbeat = Instantiate(HeartbeatSFX, transform.position, transform.rotation) as GameObject;
		heartbeat.transform.parent = this.transform;

			heartbeat.GetComponent<AudioControl>().Volume *= VolumeMod;

			heartbeat.GetComponent<AudioSource>().pitch = Random.Range(.95f,1.03f);
		
		// Beats speed up as health drops: Health * 0.1 + 0.2 within 0.33..1. Health 4 gives 0.6
		// seconds, and Health 1 gives 0.3, which is raised to 0.33.
		HeartbeatTimer = Health*.1f+.2f;
			
		HeartbeatTimer = Mathf.Clamp (HeartbeatTimer, .33f,1);
			
		}
			
			if(Health < 3)
		{
			
			
			
		
		GameObject heartbeat = Instantiate(HeartbeatSFX2, transform.position, transform.rotation) as GameObject;
		heartbeat.transform.parent = this.transform;

			heartbeat.GetComponent<AudioControl>().Volume *= VolumeMod;

			heartbeat.GetComponent<AudioSource>().pitch = Random.Range(.95f,1.03f);
		
		HeartbeatTimer = Health*.1f+.2f;
			
		HeartbeatTimer = Mathf.Clamp (HeartbeatTimer, .33f,1);
			
		}
		
		
		}
		
		
		}







	//更新菜单界面
	if(currentMenu == CurrentMenu.Inventory)
	{
		
		// Refreshes the labels every frame while the inventory is open, so values that change
		// meanwhile stay current.
		MenuUpdates();
		
	}
		
		// Applies the stored master volume while the main menu or its sound page is showing, so
		// slider changes are heard at once.
		if(currentMenu == CurrentMenu.MainMenu || MainMenuData.GetComponent<MainMenu>().menuSwitch == MainMenu.MenuSwitch.Sound)
		{
			
			AudioListener.volume = PlayerPrefs.GetFloat("MasterVolume");
			
		}
		
		if(Dragging || MainMenuData.GetComponent<MainMenu>().CheckingKey)
		{
			
			// Switches MainGUI on while an item is dragged or a key is being rebound. It is not
			// switched off here.
			GetComponent<MainGUI>().enabled = true;
			
		}
		
		//射击时不能移动
		if(ShootCooldown > 0)
		{
			IdleTimer = 0;
			
			CanMove = false;
			
			GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Attack;
		}
		
		// Ends the attack pose. Because ShootCooldown is decreased only after these checks, the
		// release happens on the frame after it reaches zero.
		if(ShootCooldown <= 0 && GetComponent<ClaireAnim>().animStatus == ClaireAnim.AnimStatus.Attack)
		{
			
			CanMove = true;
			IdleTimer = 0;
			GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Idle;
			GetComponent<ClaireAnim>().currentFrame = 0;
			GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = GetComponent<ClaireAnim>().idleRight[0];
			
		}
		
		ShootCooldown = Mathf.Clamp(ShootCooldown - Time.deltaTime, 0, 1);
		
		// Throws need no open menu, an adult outfit, freedom to move, an expired cooldown and
		// ammo. Resetting currentFrame starts the throw animation from its first frame.
		if(Input.GetKeyDown(main.KeyThrow) && ShootCooldown <= 0 && LightAmmo >= 1 && FullCombat && CanMove && currentMenu == CurrentMenu.None)
			{
			GetComponent<ClaireAnim>().currentFrame = 0;
			Throw();
			
			}
		
			// Throw2 sets ShootCooldown, so when the bait key below shares this binding, the
			// flashbang takes priority and bait cannot fire on the same frame.
			if(Input.GetKeyDown(main.KeyThrow2) && ShootCooldown <= 0 && LightAmmo2 >= 1 && FullCombat && CanMove && currentMenu == CurrentMenu.None)
			{
			GetComponent<ClaireAnim>().currentFrame = 0;
			Throw2();
			
			}

			//奔跑按键
			if(Input.GetKey(main.KeySprint) || Input.GetKey(main.Controller_Sprint))
			{
				if(FullCombat == true && ShootCooldown <= 0)
				{
					
					AttemptingRun = true;

				}
				
			}
			
			if((!Input.GetKey(main.KeySprint) && !Input.GetKey(main.Controller_Sprint)) || (!FullCombat && ShootCooldown <= 0))
			{
				
				AttemptingRun = false;
			
			}
		
		
		DoorDelay = Mathf.Clamp(DoorDelay-Time.deltaTime, 0, .1f);
		

		// While the game is running, Escape on one of the main menu's settings pages returns to
		// the in-game escape menu instead of the main menu.
		if(main.GameStarted)
		{
		if(main.menuSwitch == MainMenu.MenuSwitch.Load || 
			main.menuSwitch == MainMenu.MenuSwitch.Options || 
			main.menuSwitch == MainMenu.MenuSwitch.Video || 
			main.menuSwitch == MainMenu.MenuSwitch.Sound || 
			main.menuSwitch == MainMenu.MenuSwitch.ControlsController ||
			main.menuSwitch == MainMenu.MenuSwitch.ControlsKeyboard)
		{
			
			if(Input.GetKeyDown(main.KeyEscape))
			{
		
				main.menuSwitch = MainMenu.MenuSwitch.None;
				currentMenu = CurrentMenu.Escape;
				
				
				}
			}
		}
		
	// The main menu camera, its post effects and its music run only while currentMenu is MainMenu.
	// They are switched on or off every frame.
	if(currentMenu == CurrentMenu.MainMenu)
	{
	MainMenuCamera.GetComponent<Camera>().enabled = true;
		
		AudioPlayer.GetComponent<AudioManager>().MainMenuPlayer.enabled = true;
		
	MainMenuMenus.SetActive(true);
	MainMenuScreen.SetActive(true);
		
		MainMenuCamera.GetComponent<BloomAndLensFlares>().enabled = true;
		MainMenuCamera.GetComponent<GlowEffect>().enabled = true;
		
	}
		
		if(currentMenu != CurrentMenu.MainMenu)
	{
	MainMenuCamera.GetComponent<Camera>().enabled = false;
		
		AudioPlayer.GetComponent<AudioManager>().MainMenuPlayer.enabled = false;
		
		MainMenuCamera.GetComponent<BloomAndLensFlares>().enabled = false;
		MainMenuCamera.GetComponent<GlowEffect>().enabled = false;
			
	MainMenuMenus.SetActive(false);
	MainMenuScreen.SetActive(false);
	
	}
	
	
	
	InteractHUD.GetComponent<ButtonAnim>().Letter.text = main.Key_Interact;
	
	if(Inf == true)
		{
			Health = 10;
		}
		
		// Per-second drift by difficulty. Panic recovers by 0.15, 0.125 or 0.1, and Sleep drains
		// by 0.01, 0.02 or 0.03. On Normal, Sleep goes from 10 to 0 in 1000 seconds. On Nightmare
		// it takes about 333.
		switch (difficulty) {
		case GameDifficulty.Normal:
			
			Health = Mathf.Clamp(Health, 0, 10+Will_Health);
			Panic = Mathf.Clamp(Panic + (.15f*Time.deltaTime), 0, 10);
			Sleep = Mathf.Clamp(Sleep - (.01f*Time.deltaTime), 0, 10);
			break;
		
		case GameDifficulty.Hard:
			
			Health = Mathf.Clamp(Health, 0, 10+Will_Health);
			Panic = Mathf.Clamp(Panic + (.125f*Time.deltaTime), 0, 10);
			Sleep = Mathf.Clamp(Sleep - (.02f*Time.deltaTime), 0, 10);
			break;
		
		case GameDifficulty.Nightmare:
			
			Health = Mathf.Clamp(Health, 0, 10+Will_Health);
			Panic = Mathf.Clamp(Panic + (.1f*Time.deltaTime), 0, 10);
			Sleep = Mathf.Clamp(Sleep - (.03f*Time.deltaTime), 0, 10);
			break;
		}
		
		// Only Hoodie, Shirt and Gown set FullCombat, which running, throwing and the flashlight
		// arm require. Shirt and Gown leave ClaireCollider in whatever state it already has.
		switch (graphicType) {
		case GraphicType.None:
			
			MainClaire.SetActive(false);
			
			OtherClaire.SetActive(false);
			
			ClaireCollider.SetActive(false);
			
			FullCombat = false;
			
			break;
			
			case GraphicType.Young1:
			
			ClaireCollider.SetActive(true);
			
			MainClaire.SetActive(false);
			
			OtherClaire.SetActive(true);
			
			FullCombat = false;
			
			break;
			
			case GraphicType.Young2:
			
			ClaireCollider.SetActive(true);
			
			MainClaire.SetActive(false);
			
			OtherClaire.SetActive(true);
			
			FullCombat = false;
			
			break;
			
			case GraphicType.Young3:
			
			ClaireCollider.SetActive(true);
			
			MainClaire.SetActive(false);
			
			OtherClaire.SetActive(true);
			
			FullCombat = false;
			
			break;
		
		case GraphicType.Hoodie:
			
			ClaireCollider.SetActive(true);
			
			MainClaire.SetActive(true);
			
			MainClaire.renderer.enabled = true;
			
			OtherClaire.SetActive(false);
			
			FullCombat = true;
			
			break;
			
			case GraphicType.Shirt:
			
			MainClaire.SetActive(true);
			
			OtherClaire.SetActive(false);
			
			FullCombat = true;
			
			break;
			
			case GraphicType.Gown:
			
			MainClaire.SetActive(true);
			
			OtherClaire.SetActive(false);
			
			FullCombat = true;
			
			break;
		}
		
		
		// With no light all modifiers are 0, so the spot values fall to the minimums of their
		// clamps below. UltraLight's 1.15 factors raise angle, intensity and range above the
		// flashlight's.
		switch (currentLight) {
		case CurrentLight.None:
			
			RangeModifier = 0f;
			IntensityModifier = 0;
			AngleModifier = 0f;
			BatteryDrain = 0f;
			
			DamageModifier = 0;
			DamageAreaModifier = 0;
			
			
			break;
		
		case CurrentLight.Lighter:
			
			RangeModifier = .6f;
			IntensityModifier = .75f;
			AngleModifier = 0f;
			BatteryDrain = 0f;
			
			DamageModifier = 0;
			DamageAreaModifier = 0;
			
			
			break;
			
			case CurrentLight.Flashlight:
			
			RangeModifier = 1f;
			IntensityModifier = 1f;
			AngleModifier = 1f;
			BatteryDrain = 1f;
			
			DamageModifier = 1;
			DamageAreaModifier = 1;
			
			
			break;
		
			case CurrentLight.Torch:
			
			RangeModifier = 1f;
			IntensityModifier = 1f;
			AngleModifier = 1f;
			BatteryDrain = 2f;
			
			DamageModifier = .8f;
			DamageAreaModifier = 1.4f;
			
			
			
			break;
			
			case CurrentLight.SecurityLight:
			
			RangeModifier = 1f;
			IntensityModifier = 1f;
			AngleModifier = 1f;
			BatteryDrain = 1.6f;
			
			DamageModifier = 1;
			DamageAreaModifier = .8f;
			
			
			break;
			
			case CurrentLight.UltraLight:
			
			RangeModifier = 1.15f;
			IntensityModifier = 1.15f;
			AngleModifier = 1.15f;
			BatteryDrain = 1.5f;
			
			DamageModifier = 1.2f;
			DamageAreaModifier = 1;
			
			
			break;
			
			
			
		}
		
		
		Time.timeScale = GameplaySpeed;
		
		AudioPlayer.GetComponent<AudioManager>().MusicSpeed = GameplaySpeed;
		
		// Each Space press while Dragged adds 0.2 seconds of movement at 0.5 units per second,
		// about 0.1 units per press, capped at 0.5 seconds of push.
		if(DragMove > 0)
		{
			transform.Translate(Vector3.right * .5f * Time.deltaTime);
		}
		
		DragMove = Mathf.Clamp(DragMove-Time.deltaTime, 0, .5f);
		
		// While Dragged, movement is locked and the player escapes by mashing Space. Each press
		// steps DragFrame through 0..5, so crawl_F1 must hold at least six frames.
		if(currentState == CurrentState.Dragged)
		{
			CanMove = false;
			
			if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(main.Controller_Accept))
			{
				
				DragMove += .2f;
				
				DragLimit += 1;
				
				DragFrame += 1;
				
				if(DragFrame > 5)
				{
					
					DragFrame = 0;
					
				}
				
				GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = GetComponent<ClaireAnim>().crawl_F1[DragFrame];
				
		}
			
			// DragTimer only counts down here. Each time it passes -1 it is reset to 0 along with
			// DragLimit, which clears DragLimit about once a second.
			DragTimer -= Time.deltaTime;
			
			if(DragTimer < -1)
			{
				
				DragTimer = 0;
				DragLimit = 0;
				
			}
			
			
		}
		
		// At zero health the death animation plays at once. After DeadTimer's 1.5 seconds the
		// escape and death screens are shown and movement is locked. DeadTimer stays at or below
		// 0, so this repeats every frame afterwards.
		if(Health <= 0)
		{
			
			GetComponent<ClaireAnim>().AnimState = 8;
			
			DeadTimer -= Time.deltaTime;
			
			if(DeadTimer <= 0)
			{
			
				currentMenu = CurrentMenu.Escape;
			
			Dragging = false;
			OpenID = 0;
			
			InGameMenus.SetActive(false);
			
			currentMenu = CurrentMenu.Escape;
			
			MenuOpen = true;
			
			NoteScreen.SetActive(false);
			NoteSubscreen.SetActive(false);
			MapScreen.SetActive(false);
			
			EscapeScreen.SetActive(true);
			InventoryScreen.SetActive(false);
			OptionsScreen.SetActive(false);
			
			CanMove = false;
			
			DeadScreen.SetActive(true);
			
			}
			
		}
		
		// Each Space press while Crawling gives 0.3 seconds of movement at 3 units per second,
		// about 0.9 units, always along positive local X.
		if(currentState == CurrentState.Crawling)
		{
			GetComponent<ClaireAnim>().AnimState = 0;
			
			
			CrawlTimer -= Time.deltaTime;
			
			if(CrawlTimer > 0)
			{
		
			transform.Translate(Vector3.right * 3 * Time.deltaTime);
				
			}
				
				if(Input.GetKeyDown(KeyCode.Space))
				{
					
					CrawlTimer = .30f;
					
				}
			
				
		}
		
		
		// Moves the flash graphic and the lighter to the facing side. The negative Z scale mirrors
		// the lighter when facing left.
		if(CurrentMov == 1)
		{
			FlashGraphic.transform.localPosition = new Vector3 (FlashGraphic.transform.localPosition.x, FlashGraphic.transform.localPosition.y, 8f);
			
			LighterObject.transform.localPosition = new Vector3(-1.755f, -.2f, -.2f);
			LighterObject.transform.localScale = new Vector3(.25f, .25f, .25f);
		}
		
		
		if(CurrentMov == -1)
		{
			FlashGraphic.transform.localPosition = new Vector3 (FlashGraphic.transform.localPosition.x, FlashGraphic.transform.localPosition.y, 8.5f);
			
			LighterObject.transform.localPosition = new Vector3(2.14f, -.1f, -.2f);
			LighterObject.transform.localScale = new Vector3(.25f, .25f, -.25f);
		}
		
		
		// The flashlight arm replaces the plain arm only for adult outfits. Young outfits with a
		// flashlight keep whichever arm was last active.
		if(HasFlashlight && graphicType != GraphicType.Young1 && graphicType != GraphicType.Young2 && graphicType != GraphicType.Young3 && graphicType != GraphicType.None)
		{
			
			StandardArm.SetActive(false);
			FlashlightArm.SetActive(true);
		}
		
		if(HasFlashlight == false)
		{
			
			StandardArm.SetActive(true);
			FlashlightArm.SetActive(false);
		}
		
		TimePlayed += Time.deltaTime;
		
		// Carries whole minutes and hours. For example, TimePlayed 60.02 becomes 0.02 and adds one
		// minute, and the 60th minute rolls over into an hour.
		if(TimePlayed >= 60)
		{
			
			TimePlayed -= 60;
			PlayTimeMinutes += 1;
			
			if(PlayTimeMinutes >=60)
			{
				
				PlayTimeHours+=1;
				PlayTimeMinutes -= 60;
				
			}
			
		}
		
		FlashlightObject.transform.localEulerAngles = new Vector3(90, 180, 0);
		
		CheckLightAngle();

		
		// Sprint costs RunTimer at 1 per second and keeps RunCooldown pinned at 5. A full 2.5
		// second sprint therefore needs 5 seconds out of Running before RunTimer refills.
		if(currentState == CurrentState.Running && FullCombat == true)
		{
			RunSpeed = 10;
			
			RunTimer -= Time.deltaTime;
			
			RunCooldown = 5;
			
		}
		
		if(currentState != CurrentState.Running && !MovingObject)
		{
			RunSpeed = 5;
			
		}
		
		// Push and pull only happen out of Running and at ground height (y at 0.05 or below).
		// While E is held with a MoveObject set, movement is locked and the player and the object
		// are translated together at 3 units per second.
		if(currentState != CurrentState.Running)
		{
			if(transform.position.y <= .05f)
			{
				if(MoveObject != null && Input.GetKey(KeyCode.E))
				{
					
					MovingObject = true;
					
					CanMove = false;
					
			
					if(transform.position.x < MoveObject.transform.position.x)
					{
					
						// TempAnim remembers which side of the object the player stands on, so the
						// idle code restored on release faces the object.
						TempAnim = 4;
						
						if(Input.GetKey(KeyCode.A) && MoveObject.GetComponent<DestroyableObject>().CanMoveLeft)
						{
						
						currentState = CurrentState.Pulling;
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Pulling;
							
						GetComponent<ClaireAnim>().Flip = false;
							
						transform.Translate(Vector3.right * -3 * Time.deltaTime);
						
						MoveObject.transform.Translate(Vector3.right * 3 * Time.deltaTime);
						
						}
						
						else if(Input.GetKey(KeyCode.D) && MoveObject.GetComponent<DestroyableObject>().CanMoveRight)
						{
						
						currentState = CurrentState.Pushing;	
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Pushing;
							
						GetComponent<ClaireAnim>().Flip = false;
							
						transform.Translate(Vector3.right * 3 * Time.deltaTime);
						
						MoveObject.transform.Translate(Vector3.right * -3 * Time.deltaTime);
						
						
						}
						
				}
					
					else if(transform.position.x > MoveObject.transform.position.x)
					{
					
						TempAnim = 5;
						
						if(Input.GetKey(KeyCode.A) && MoveObject.GetComponent<DestroyableObject>().CanMoveLeft)
						{
						
						currentState = CurrentState.Pushing;
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Pushing;
							
						GetComponent<ClaireAnim>().Flip = true;
							
						transform.Translate(Vector3.right * -3 * Time.deltaTime);
						
						MoveObject.transform.Translate(Vector3.right * 3 * Time.deltaTime);
						
						}
						
						else if(Input.GetKey(KeyCode.D) && MoveObject.GetComponent<DestroyableObject>().CanMoveRight)
						{
						
						currentState = CurrentState.Pulling;
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Pulling;
							
						GetComponent<ClaireAnim>().Flip = true;
							
						transform.Translate(Vector3.right * 3 * Time.deltaTime);
						
						MoveObject.transform.Translate(Vector3.right * -3 * Time.deltaTime);
						
						}
						
					}
					
				}
				
				
				// Releasing E or losing the object ends the move. It restores Idle, the remembered
				// idle code, the first idle texture and walking speed.
				if(MovingObject)
				{
					
					if(MoveObject == null || !Input.GetKey(KeyCode.E))
					{
						
						Debug.Log("未移动物体 ");
						
						CanMove = true;
			
						MovingObject = false;
						
						currentState = CurrentState.Idle;
						GetComponent<ClaireAnim>().AnimState = TempAnim;
						GetComponent<ClaireAnim>().animStatus = ClaireAnim.AnimStatus.Idle;
						GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = GetComponent<ClaireAnim>().idleRight[0];
						
						RunSpeed = 5;
						
						
					}
				}
			
				if(RunCooldown <= 0)
				{
				RunTimer = 2.5f;
				}
				
			}
		}
		
		RunCooldown = Mathf.Clamp(RunCooldown - Time.deltaTime, 0, 5);
		
		//计算电池水平
		RunTimer = Mathf.Clamp(RunTimer,0,2.5f);
		
		// Battery bar cutoff in tenths: round((1 - CurrentBattery) / 1.8 * 10) / 10, kept within
		// 0.01..0.55. A charge of 0.5 gives 0.28, which rounds to 0.3. A full battery gives 0,
		// raised to 0.01.
		RoundedBattery = Mathf.Round((1-CurrentBattery)/1.8f*10)/10;
		
		BatteryBar = Mathf.Clamp(RoundedBattery, .01f, .55f);
		
		FlashlightBar.renderer.material.SetFloat("_Cutoff", BatteryBar);
		
		
		JumpCooldown = Mathf.Clamp(JumpCooldown -= Time.deltaTime, 0, 1);
		
		// A jump needs freedom to move, an idle, walking or running state, an expired cooldown,
		// and either a DownCollider or y at 0 or below. The sound depends on whether the young
		// sprite object is active.
		if(Input.GetKeyDown(main.KeyJump) || Input.GetKeyDown(main.Controller_Jump))
		{
			if(CanMove == true)
			{
			
			if(currentState == CurrentState.Idle || currentState == CurrentState.Running || currentState == CurrentState.Walking)
			{
				if(JumpCooldown <= 0)
				{
					
					if(DownCollider != null || transform.position.y <= 0)
					{
						
						if(!GetComponent<ClaireAnim>().OtherClaire.activeSelf)
						{
							
					GameObject sfx = Instantiate(JumpingSound_Adult, transform.position, transform.rotation) as GameObject;
					sfx.transform.parent = this.gameObject.transform;
							
						}
						
						else if(GetComponent<ClaireAnim>().OtherClaire.activeSelf)
						{
							
					GameObject sfx = Instantiate(JumpingSound_Kid, transform.position, transform.rotation) as GameObject;
					sfx.transform.parent = this.gameObject.transform;
							
						}
					
					IdleTimer = 0;
						
					JumpCooldown = .3f;
					
					JumpUp = true;
					JumpUpAmount = .3f;
					
					}
				}
			}
			
			}
		}
		
		// The rise speed is JumpUpAmount times an outfit factor (75, 85, 95 or 105 for Young1 to
		// Young3 and Hoodie). For Hoodie it starts at 0.3 * 105 = 31.5 units per second and falls
		// linearly to 0 over 0.3 seconds, about 4.7 units before gravity. Only those four outfits
		// get this rise.
		if(JumpUp)
		{
			if(JumpUpAmount>0)
			{
				
				if(graphicType == GraphicType.Young1)
				{
				transform.Translate(Vector3.forward * JumpUpAmount * 75 * Time.deltaTime);
				
				
				OldMatF1 = GetComponent<ClaireAnim>().idle_F1[0];
				
				OtherClaire.renderer.material.mainTexture = GetComponent<ClaireAnim>().jump_F1[0];
				
				
				}
				
				if(graphicType == GraphicType.Young2)
				{
				transform.Translate(Vector3.forward * JumpUpAmount * 85 * Time.deltaTime);
					
					OldMatF1 = GetComponent<ClaireAnim>().idle_F2[0];
				
				OtherClaire.renderer.material.mainTexture = GetComponent<ClaireAnim>().jump_F2[0];
				}
				
				if(graphicType == GraphicType.Young3)
				{
				transform.Translate(Vector3.forward * JumpUpAmount * 95 * Time.deltaTime);
					
					OldMatF1 = GetComponent<ClaireAnim>().idle_F3[0];
				
				OtherClaire.renderer.material.mainTexture = GetComponent<ClaireAnim>().jump_F3[0];
				}
				
				if(graphicType == GraphicType.Hoodie)
				{
				transform.Translate(Vector3.forward * JumpUpAmount * 105 * Time.deltaTime);
					
						AnimationBody.renderer.material.mainTexture = JumpMat;
				}
			}
			
			JumpUpAmount = Mathf.Clamp(JumpUpAmount-Time.deltaTime, 0, 1);
			
			// Once the rise is spent, JumpUp stays true until the player is at or below
			// GroundLevel or over a DownCollider. Then the idle textures saved at takeoff come
			// back and the landing sound plays.
			if(JumpUpAmount <= 0)
			{
				if(transform.position.y <= GroundLevel || DownCollider != null)
				{
					
				AnimationBody.renderer.material.mainTexture = OldMat;
					
					OtherClaire.renderer.material.mainTexture = OldMatF1;

					GameObject sfx = Instantiate(LandingSound, transform.position, transform.rotation) as GameObject;
					
				JumpUp = false;
				}
			}
		}

		// Gravity is a constant 9.5 units per second, not an acceleration, and only applies above
		// y 0 with nothing underfoot.
		if(DownCollider == null)
		{
		if(transform.position.y > 0)
		{
			transform.Translate(Vector3.forward * (-9.5f) * Time.deltaTime);
			
		}
		}
		
		// Stops any fall or push at GroundLevel.
		if(transform.position.y < GroundLevel)
		{
		
		transform.position = new Vector3(transform.position.x, GroundLevel, transform.position.z);
			
		}
		
			if(DownCollider != null)
		{
			IdleTimer = 0;
			
		}
		
		// Points the player's forward axis straight up every frame. Translate works in local
		// space, which is why jumps and gravity move along Vector3.forward.
		Vector3 targetPosition = transform.position;
		
		Vector3 targetLookAt = new Vector3(targetPosition.x,1000,targetPosition.z);
		
		transform.LookAt(targetLookAt);
		
		
		// The light toggle needs a lighter and an adult outfit. Turning off plays one of two click
		// sounds depending on whether a flashlight is owned. Turning on plays the lighter sound
		// without a flashlight and the flashlight sound with one.
		if(currentState != CurrentState.Dead)
		{
		
		if(Input.GetKeyDown(main.KeyFlashlight) || Input.GetKeyDown(main.Controller_Flashlight))
		{
			
			if(HasLighter &&
				graphicType != GraphicType.Young1 && graphicType != GraphicType.Young2 && graphicType != GraphicType.Young3){
			
			
			Debug.Log("手电筒切换 ");
			
		if(FlashlightOn == true && HasLighter)
		{

			
				if(HasFlashlight)
			{
				GameObject sfx = Instantiate(LighterSFX, transform.position, transform.rotation) as GameObject;
				FlashSFX = false;
				
			}
			
			else if(!HasFlashlight)
			{
				GameObject sfx = Instantiate(LighterSFX2, transform.position, transform.rotation) as GameObject;
				FlashSFX = false;
			}
				
				
		FlashlightOn = false;
			
		}
		
		else if(FlashlightOn == false)
		{
			
			if(HasLighter || HasFlashlight)
			{
				
				
				if(HasLighter == true && HasFlashlight == false)
			{
				GameObject sfx = Instantiate(LighterSFX, transform.position, transform.rotation) as GameObject;
				FlashSFX = false;
				
			}
			
			else if(HasFlashlight)
			{
				GameObject sfx = Instantiate(FlashlightSFX, transform.position, transform.rotation) as GameObject;
				FlashSFX = false;
			}
				
				
				
			FlashlightOn = true;
				
			}
			
		}
		
		}
		
		}
		
		}
		
		
		// Aiming value 3 hides both flash graphics, and any other value shows them.
		if(FlashlightArm.GetComponent<FlashlightAim>().Aiming == 3)
		{
		
			FlashGraphic.renderer.enabled = false;
		
			FlashGraphic2.renderer.enabled = false;
			
		}
		
		if(FlashlightArm.GetComponent<FlashlightAim>().Aiming != 3)
		{

			FlashGraphic.renderer.enabled = true;
			
			FlashGraphic2.renderer.enabled = true;
			
		}
		
		
		if(currentState != CurrentState.Dead && MainMenuData.GetComponent<MainMenu>().GameStarted)
		{Controls();}
		
		if(currentState != CurrentState.Dead)
		{
		
		// Bait shares the living, movable, no-menu and cooldown rules with the other throws.
		if(BaitAmmo > 0 && ShootCooldown <= 0 && CanMove && currentMenu == CurrentMenu.None)
		{
		if(Input.GetKeyDown(main.KeyThrow2) || Input.GetKeyDown(main.Controller_Throw2))
		{
		
		ThrowBait();
		
		}
		}
		
		}
		
		CrowbarCooldown = Mathf.Clamp(CrowbarCooldown -= Time.deltaTime, 0, 1);
		
		if(HasCrowbar)
		{
			if(CrowbarCooldown <= 0)
			{
			if(Input.GetKeyDown(main.KeyInteract) || Input.GetKeyDown(main.Controller_Interact))
			{
			
				Crowbar();
			
			
			}
			}
		}
		
		// Walking input runs last among the actions, and not during a shot, push, pull, drag or
		// death lock, since those clear CanMove.
		if(currentState != CurrentState.Dead && CanMove && ShootCooldown <= 0)
		{
			CheckWalking();
		}
		
		
		// Screen effects grow as Panic falls. Aberration is 10 - Panic + 0.01 within 1..14, and
		// intensity is the same plus 4 within 4..16. Panic 10 gives 1 and 4.01, and Panic 0 gives
		// 10.01 and 14.01.
		MainCamera.GetComponent<Vignetting>().chromaticAberration = Mathf.Clamp(10-Panic + .01f, 1, 14);
		
		MainCamera.GetComponent<Vignetting>().intensity = Mathf.Clamp(10-Panic + .01f + 4, 4, 16);
		
		
	// Samples the position after all of this frame's movement. CheckPos updates the facing from
	// WalkDir before the turn check below.
	CurrentPos = transform.position;

	CheckPos();
		
	// Any frame with no horizontal change forces Idle, overriding states set earlier this frame
	// such as Running or Pushing; a crawl at rest, a drag and death stay as they are.
	if(CurrentPos.x == LastPos.x && currentState != CurrentState.CrawlingIdle && currentState != CurrentState.Dragged && currentState != CurrentState.Dead)
	{
			
			currentState = CurrentState.Idle;
		}
	
	// A change of facing since last frame restarts the light sway at full speed.
	if(LastMov == 1 && CurrentMov == -1)
	{
		
		LightTime = 10;
		
	}
	
	if(LastMov == -1 && CurrentMov == 1)
	{
		
		LightTime = 10;
		
	}
	
	LastMov = CurrentMov;
	
	LastPos = transform.position;
	
	if(CurrentMov == -1)
	{
		LightPos -= LightTime * Time.deltaTime;
	}
	
	if(CurrentMov == 1)
	{
		LightPos += LightTime * Time.deltaTime;
	}
	
	LightTime = Mathf.Clamp(LightTime - Time.deltaTime, 0, 10);

	
	LightPosition = new Vector3(LightPos, 1, 0);
	
	//光照位置
	LightPos = Mathf.Clamp(LightPos, -3, 3);
	
	// Scales the sway into a spot offset: LightPos 3 gives 40.5, clamped to 40.
	LightSpot = Mathf.Clamp(LightPos*13.5f, -40, 40);
	
	//光照角度
	SpotAngle = Mathf.Clamp(AngleModifier*CurrentBattery*75, 50, 150);
	
	//光照强度
	SpotIntensity = Mathf.Clamp(IntensityModifier*CurrentBattery*4, .6f, 8);
	
	//光照范围
	SpotRange = Mathf.Clamp(RangeModifier*CurrentBattery*15, 5, 30);
	
	
	// Both spot objects get 75 percent of the intensity and range, and the second also gets 75
	// percent of the angle. The point lights get a fifth of the range and intensity divided by
	// 2.3: range 15 gives 3, and intensity 4 gives about 1.74.
	SpotObject.light.spotAngle = SpotAngle;
	
	SpotObject.light.intensity = SpotIntensity * .75f;
	
	
	SpotObject.light.range = SpotRange * .75f;
	
	SpotObject2.light.spotAngle = SpotAngle * .75f;
	
	SpotObject2.light.intensity = SpotIntensity * .75f;
	
	
	SpotObject2.light.range = SpotRange * .75f;
	
	
	LightObject.light.range = SpotRange/5;
	
	LightObject.light.intensity = SpotIntensity / 2.3f;
	
	
	LightObject2.light.range = SpotRange/5;
	
	LightObject2.light.intensity = SpotIntensity / 2.3f;
	
	
	
	if(currentState != CurrentState.Walking && HoldingFlaregun == false && currentState != CurrentState.Pushing && currentState != CurrentState.Pulling){
	
	if(LastPos.x < CurrentPos.x)
	{
		
		GetComponent<ClaireAnim>().AnimState = 5;
		
	}
	
	else if(LastPos.x > CurrentPos.x)
	{
		
		GetComponent<ClaireAnim>().AnimState = 4;
		
	}
	
	}
		
		if(currentState != CurrentState.Walking && HoldingFlaregun == true && currentState != CurrentState.Pushing && currentState != CurrentState.Pulling){
	
	if(LastPos.x < CurrentPos.x)
	{
		
		GetComponent<ClaireAnim>().AnimState = 5;
		
	}
	
	else if(LastPos.x > CurrentPos.x)
	{
		
		GetComponent<ClaireAnim>().AnimState = 4;
		
	}
	
	}


}


/// <summary>
/// Runs after every Update this frame. It records Health for comparison on the next frame and sets
/// CanTeleport back to true.
/// </summary>
void LateUpdate(){
	
OldHealth = Health;

CanTeleport = true;
	

}

}
