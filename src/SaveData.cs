/*
 * Saves and restores one numbered save slot through PlayerPrefs, and drives the menu that lists
 * the slots. Per-slot keys are the slot number (PlayerNumber) followed by a key name, while
 * volume, brightness and key and controller bindings sit under unprefixed keys that every slot
 * shares. DataSave copies state from Main, from the MainMenu on MainData and from this component's
 * own status lists into storage, then refreshes the load menu. LoadSpawn sets PlayerNumber from
 * LoadNumber, runs DataLoad to read everything back, then passes the restored SavePointID to
 * LoadLevel and LoadMusic, which turn on level objects, place the player and pick music.
 * UpdateLoadData labels up to eight slots starting at MenuInt, plus one entry for the current
 * slot.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Expects to sit on the same GameObject as MainCharacter and Map, since it calls GetComponent for
/// both without a null check; world, Main, MainData and the menu arrays must be assigned in the
/// Inspector.
/// </summary>
public class SaveData : MonoBehaviour {

	/// <summary>
	/// Holds the MainMenu component whose volume, brightness and binding fields are read by
	/// DataSave and written by LoadControls.
	/// </summary>
	public GameObject MainData;
	/// <summary>
	/// The four arrow objects are shown and clickable only when more saves exist than the eight
	/// visible slot rows; UpdateLoadData toggles their label and collider together.
	/// </summary>
	public GameObject SaveArrowUp;
	public GameObject SaveArrowDown;
	public GameObject LoadArrowUp;
	public GameObject LoadArrowDown;

	/// <summary>
	/// Slot number used as the prefix of every per-slot key, so slot 3 stores its health under
	/// "3Health". Awake restores it from the global "PlayerNumber" key, and LoadSpawn replaces it
	/// with LoadNumber.
	/// </summary>
	public int PlayerNumber;
	/// <summary>
	/// Highest slot number saved so far, kept in the global "HighestNumber" key; it caps MenuInt
	/// and sets how many slot rows the menus fill.
	/// </summary>
	public int HighestNumber;
	/// <summary>
	/// Volumes read in Awake; DataSave writes these first and then overwrites the same keys with
	/// the MainMenu values, so the MainMenu values are what end up stored.
	/// </summary>
	public float MasterVolume;
	public float MusicVolume;
	public float SFXVolume;

	/// <summary>
	/// The achievement counters aren't read or written by any method in this class.
	/// </summary>
	public int Achievement_FinishGame;
	public int Achievement_GoodEnding;
	public int Achievement_SecretEnding;
	public int Achievement_NewGamePlus;
	public int Achievement_Nightmare;
	public int Achievement_LevelFinished;
	public int Achievement_Boss1;
	public int Achievement_Boss2;
	public int Achievement_Boss3;
	public int Achievement_NoteCount;
	public int Achievement_Carnival;
	public int Achievement_Redeemed;
	public int Achievement_SunCola;
	public int Achievement_SunColaExtreme;
	public int Achievement_StressBall;

	/// <summary>
	/// Status lists and arrays are saved and loaded entry by entry under keys such as
	/// "1DoorStatus2" (slot 1, entry 2). The number of entries handled comes from each collection's
	/// current length, so it must be the same at save and load time; entries with no stored key
	/// load as 0.
	/// </summary>
	public List<int> DoorStatus;

	public List<int> ItemStatus;

	/// <summary>
	/// NoteStatus and KeyStatus aren't saved or loaded by DataSave or DataLoad.
	/// </summary>
	public int[] NoteStatus;
	public int[] KeyStatus;

	public List<int> DialogueChoice;
	public int[] Cutscenes;
	public int[] CutsceneTrigger;
	public int[] DialogueTrigger;
	public int[] InteractTrigger;
	public int[] RedeemedStatus;
	public int[] EnemyList;

	/// <summary>
	/// Inventory item ids and counts per slot; DataLoad indexes entries 0 to 11 directly, so each
	/// list needs at least twelve entries, as do the matching arrays on MainCharacter.
	/// </summary>
	public List<int> InvID;
	public List<int> InvCount;

	/// <summary>
	/// Nine entries are indexed: 0 to 7 are the scrolling slot rows and 8 is the row for the
	/// current PlayerNumber; each needs a BoxCollider and a UILabel.
	/// </summary>
	public GameObject[] LoadMenu;
	/// <summary>
	/// First slot number shown in row 0; row i shows slot MenuInt + i. Zero means no saves are
	/// listed.
	/// </summary>
	public int MenuInt;
	public GameObject[] SaveMenu;
	/// <summary>
	/// Indexed by SavePointID in LoadLevel; each entry's parent object is activated on load, and
	/// the player is placed relative to its position.
	/// </summary>
	public Transform[] SaveLocation;

	/// <summary>
	/// Index of the save point reached; it picks the level objects, music and location label, and
	/// is stored under "&lt;slot&gt;SavePointID".
	/// </summary>
	public int SavePointID;
	public int SaveNumber;
	public Vector3 SpawnPosition;

	public GameObject Player;
	public MainCharacter Main;
	/// <summary>
	/// Shared loop counter for the index-based save and load loops; each loop resets it to 0 first.
	/// </summary>
	public int number;

	/// <summary>
	/// Location label written per slot by DataSave and read back by DataLoad; the menu rows show it
	/// after the difficulty text.
	/// </summary>
	public string SaveLocationString;
	public string NewGamePlusString;
	public string DifficultyString;
	/// <summary>
	/// Slot chosen in the load menu; LoadSpawn copies it into PlayerNumber before any key is built.
	/// </summary>
	public int LoadNumber;

	/// <summary>
	/// Set the first time the main menu is seen in Update so the load menu is filled once; nothing
	/// in this class resets it.
	/// </summary>
	private bool loadUpdated;

	/// <summary>
	/// Provides the MasterLevels and SubLevels object arrays that LoadLevel activates by fixed
	/// index.
	/// </summary>
	public WorldData world;
	
	/// <summary>
	/// Reads the global settings at startup. Missing keys come back as 0, so on a first run
	/// PlayerNumber and HighestNumber are 0 and MenuInt stays at its default.
	/// </summary>
	void Awake () 
	{
		PlayerNumber = PlayerPrefs.GetInt ("PlayerNumber");
		MasterVolume = PlayerPrefs.GetFloat ("MasterVolume");
		MusicVolume = PlayerPrefs.GetFloat ("MusicVolume");
		SFXVolume = PlayerPrefs.GetFloat ("SFXVolume");
		HighestNumber = PlayerPrefs.GetInt ("HighestNumber");
		// When at least one save exists, the slot list starts at slot 1 instead of the empty-list
		// state, which is MenuInt 0.
		if (HighestNumber >= 1) {
			MenuInt = 1;
		}
	}

	void Start ()
	{
	}

	/// <summary>
	/// Order matters here: PlayerNumber must be set before DataLoad builds its prefixed keys, and
	/// DataLoad must finish before LoadLevel and LoadMusic, because both branch on the SavePointID
	/// it restores.
	/// </summary>
	public void LoadSpawn()
	{
		PlayerNumber = LoadNumber;
		Debug.Log ("加载数据");
		DataLoad ();
		// Calls through the main field of this object's MainCharacter, then closes the menu,
		// before the level and music are set up from SavePointID.
		GetComponent<MainCharacter> ().main.LoadGame ();
		GetComponent<MainCharacter> ().MenuOpen = false;
		LoadLevel ();
		LoadMusic ();
	}

	/// <summary>
	/// Turns on the level objects for the restored save point, then moves the player beside it. IDs
	/// 0, 5 and 6 turn on no extra level objects, and any ID outside SaveLocation's range throws at
	/// the shared step below.
	/// </summary>
	public void LoadLevel()
	{
		if (SavePointID == 0) {
		}
		// Save point 1 only turns on MasterLevels[3]; the dog's active state is left as it was.
		if (SavePointID == 1) {
			world.MasterLevels[3].SetActive(true);
		}
		// Save points 2 to 4 share MasterLevels[4] and differ only in which SubLevels entry (0, 1
		// or 2) is turned on; each also activates the dog and puts it one unit to the player's
		// right, keeping its own y and z.
		if (SavePointID == 2) {
			GetComponent<MainCharacter> ().Dog.SetActive (true);
			GetComponent<MainCharacter> ().Dog.transform.position = new Vector3 (transform.position.x + 1, GetComponent<MainCharacter> ().Dog.transform.position.y, GetComponent<MainCharacter> ().Dog.transform.position.z);
			world.MasterLevels [4].SetActive (true);
			world.SubLevels [0].SetActive (true);
		}
		if (SavePointID == 3) {
			GetComponent<MainCharacter> ().Dog.SetActive (true);
			GetComponent<MainCharacter> ().Dog.transform.position = new Vector3 (transform.position.x + 1, GetComponent<MainCharacter> ().Dog.transform.position.y, GetComponent<MainCharacter> ().Dog.transform.position.z);
			world.MasterLevels [4].SetActive (true);
			world.SubLevels [1].SetActive (true);
		}
		if (SavePointID == 4) {
			GetComponent<MainCharacter> ().Dog.SetActive (true);
			GetComponent<MainCharacter> ().Dog.transform.position = new Vector3 (transform.position.x + 1, GetComponent<MainCharacter> ().Dog.transform.position.y, GetComponent<MainCharacter> ().Dog.transform.position.z);
			world.MasterLevels [4].SetActive (true);
			world.SubLevels [2].SetActive (true);
		}
		if (SavePointID == 5) {
		}
		if (SavePointID == 6) {
		}
		// The save point's parent object is activated so the spawn area exists. The player then
		// goes 5 units right of the save point on x, keeping its current y and z: a save point at
		// x = 20 puts the player at x = 25.
		SaveLocation [SavePointID].transform.parent.gameObject.SetActive (true);
		transform.position = new Vector3 (SaveLocation [SavePointID].transform.position.x + 5, transform.position.y, transform.position.z);
		// Places the dog again after the player has moved, so it ends up at player x + 1 (26 in
		// the example above) whenever it is active, however it got activated.
		if (GetComponent<MainCharacter> ().Dog.activeSelf) {
			GetComponent<MainCharacter> ().Dog.transform.position = new Vector3 (transform.position.x + 1, GetComponent<MainCharacter> ().Dog.transform.position.y, GetComponent<MainCharacter> ().Dog.transform.position.z);
		}
	}

	/// <summary>
	/// Picks the AudioManager level track from SavePointID, then restarts playback. Only IDs 0, 1
	/// and 2 set a level; every other ID keeps whatever Level the AudioManager already had before
	/// ResetMusic.
	/// </summary>
	public void LoadMusic()
	{
		if (SavePointID == 0) {
			GetComponent<MainCharacter> ().AudioPlayer.GetComponent<AudioManager> ().Level = AudioManager.level.House;
		}
		if (SavePointID == 1) {
			GetComponent<MainCharacter> ().AudioPlayer.GetComponent<AudioManager> ().Level = AudioManager.level.Hospital0;
		}
		if (SavePointID == 2) {
			GetComponent<MainCharacter> ().AudioPlayer.GetComponent<AudioManager> ().Level = AudioManager.level.Hospital1;
		}
		if (SavePointID == 3) {
		}
		if (SavePointID == 4) {
		}
		if (SavePointID == 5) {
			
		}
		if (SavePointID == 6) {
		}
		if (SavePointID == 7) {
			
		}
		if (SavePointID == 8) {
		}
		if (SavePointID == 9) {
		}
		if (SavePointID == 10) {
		}
		if (SavePointID == 11) {
		}
		if (SavePointID == 12) {
		}
		if (SavePointID == 13) {
		}
		// Runs for every SavePointID, so music restarts even when the level was left unchanged.
		GetComponent<MainCharacter> ().AudioPlayer.GetComponent<AudioManager> ().ResetMusic ();
	}

	/// <summary>
	/// Copies the global volume, brightness and keyboard and controller bindings into the MainMenu
	/// component. It does so only when the global "ControlsSet" flag is 1; otherwise MainMenu keeps
	/// its current values. Bindings are stored as strings under unprefixed keys, so every slot
	/// shares them.
	/// </summary>
	public void LoadControls()
	{
		if (PlayerPrefs.GetInt ("ControlsSet") == 1) {
			MainData.GetComponent<MainMenu> ().MasterVolume = PlayerPrefs.GetFloat ("MasterVolume");
			MainData.GetComponent<MainMenu> ().MusicVolume = PlayerPrefs.GetFloat ("MusicVolume");
			MainData.GetComponent<MainMenu> ().SFXVolume = PlayerPrefs.GetFloat ("SFXVolume");
			MainData.GetComponent<MainMenu> ().BrightnessPercent = PlayerPrefs.GetFloat ("BrightnessPercent");
			MainData.GetComponent<MainMenu> ().Key_Throw = PlayerPrefs.GetString ("Key_Throw");
			MainData.GetComponent<MainMenu> ().Key_Sprint = PlayerPrefs.GetString ("Key_Sprint");
			MainData.GetComponent<MainMenu> ().Key_Jump = PlayerPrefs.GetString ("Key_Jump");
			MainData.GetComponent<MainMenu> ().Key_Push = PlayerPrefs.GetString ("Key_Push");
			MainData.GetComponent<MainMenu> ().Key_Interact = PlayerPrefs.GetString ("Key_Interact");
			MainData.GetComponent<MainMenu> ().Key_Escape = PlayerPrefs.GetString ("Key_Escape");
			MainData.GetComponent<MainMenu> ().Key_Flashlight = PlayerPrefs.GetString ("Key_Flashlight");
			MainData.GetComponent<MainMenu> ().Key_Inventory = PlayerPrefs.GetString ("Key_Inventory");
			MainData.GetComponent<MainMenu> ().Key_Notes = PlayerPrefs.GetString ("Key_Notes");
			MainData.GetComponent<MainMenu> ().Key_Map = PlayerPrefs.GetString ("Key_Map");
			MainData.GetComponent<MainMenu> ().Key_Skill = PlayerPrefs.GetString ("Key_Skill");
			MainData.GetComponent<MainMenu> ().ControllerThrow = PlayerPrefs.GetString ("Controller_Throw");
			MainData.GetComponent<MainMenu> ().ControllerSprint = PlayerPrefs.GetString ("Controller_Sprint");
			MainData.GetComponent<MainMenu> ().ControllerJump = PlayerPrefs.GetString ("Controller_Jump");
			MainData.GetComponent<MainMenu> ().ControllerPush = PlayerPrefs.GetString ("Controller_Push");
			MainData.GetComponent<MainMenu> ().ControllerInteract = PlayerPrefs.GetString ("Controller_Interact");
			MainData.GetComponent<MainMenu> ().ControllerEscape = PlayerPrefs.GetString ("Controller_Escape");
			MainData.GetComponent<MainMenu> ().ControllerInventory = PlayerPrefs.GetString ("Controller_Inventory");
			MainData.GetComponent<MainMenu> ().ControllerFlashlight = PlayerPrefs.GetString ("Controller_Flashlight");
			MainData.GetComponent<MainMenu> ().ControllerNotes = PlayerPrefs.GetString ("Controller_Notes");
			MainData.GetComponent<MainMenu> ().ControllerMap = PlayerPrefs.GetString ("Controller_Map");
			MainData.GetComponent<MainMenu> ().ControllerSkill = PlayerPrefs.GetString ("Controller_Skill");
		}
	}

	/// <summary>
	/// Reads every per-slot value for the current PlayerNumber back into Main, the MainCharacter
	/// inventory and this component's status collections. Missing keys give PlayerPrefs defaults,
	/// so a slot that was never saved loads zeros and empty strings.
	/// </summary>
	public void DataLoad()
	{
		// Refreshes HighestNumber from storage, since DataSave raises only the stored key and not
		// this field.
		HighestNumber = PlayerPrefs.GetInt ("HighestNumber");
		Debug.Log("加载数 = (" + PlayerNumber + "/" + HighestNumber + ") 保存数 =" + PlayerPrefs.GetInt(PlayerNumber + "SaveNumber"));
		LoadControls ();
		// Map state and the global controls are restored before the slot's own values.
		GetComponent<Map> ().LoadMapFromSave ();
		DifficultyString = PlayerPrefs.GetString (PlayerNumber + "DifficultyString");
		NewGamePlusString = PlayerPrefs.GetString (PlayerNumber + "NewGamePlusString");
		SaveLocationString = PlayerPrefs.GetString (PlayerNumber + "SaveLocation");
		// Difficulty is stored as an int and cast to the GameDifficulty enum, so value 2 becomes
		// the enum member whose underlying value is 2.
		Main.Difficulty = PlayerPrefs.GetInt (PlayerNumber + "Difficulty");
		Main.difficulty = (MainCharacter.GameDifficulty)Main.Difficulty;
		Main.NewGamePlus = PlayerPrefs.GetInt (PlayerNumber + "NewGamePlus");
		Main.Willpower = PlayerPrefs.GetInt (PlayerNumber + "Willpower");
		Main.SoulRating = PlayerPrefs.GetInt (PlayerNumber + "SoulRating");
		Main.HasLighter = PlayerPrefsX.GetBool (PlayerNumber + "HasLighter");
		Main.HasFlashlight = PlayerPrefsX.GetBool (PlayerNumber + "HasFlashlight");
		Main.HasTorch = PlayerPrefsX.GetBool (PlayerNumber + "HasTorch");
		Main.HasSecurity = PlayerPrefsX.GetBool (PlayerNumber + "HasSecurity");
		Main.HasUltraLight = PlayerPrefsX.GetBool (PlayerNumber + "HasUltraLight");
		Main.HasBoltcutters = PlayerPrefsX.GetBool (PlayerNumber + "HasBoltcutters");
		Main.HasCrowbar = PlayerPrefsX.GetBool (PlayerNumber + "HasCrowbar");
		Main.HasElevatorKey = PlayerPrefsX.GetBool (PlayerNumber + "HasElevatorKey");
		Main.HasSurgeryKey = PlayerPrefsX.GetBool (PlayerNumber + "HasSurgeryKey");
		Main.HasBrain = PlayerPrefsX.GetBool(PlayerNumber + "HasBrain");
		Main.HasRope = PlayerPrefsX.GetBool(PlayerNumber + "HasRope");
		// Stat floats and upgrade levels come back exactly as DataSave wrote them, under the same
		// key names.
		Main.Health = PlayerPrefs.GetFloat (PlayerNumber + "Health");
		Main.Panic = PlayerPrefs.GetFloat (PlayerNumber + "Panic");
		Main.Sleep = PlayerPrefs.GetFloat (PlayerNumber + "Sleep");
		Main.Will_Health = PlayerPrefs.GetInt (PlayerNumber + "Will_Health");
		Main.Will_Panic = PlayerPrefs.GetInt (PlayerNumber + "Will_Panic");
		Main.Will_Sleep = PlayerPrefs.GetInt (PlayerNumber + "Will_Sleep");
		Main.Will_Battery = PlayerPrefs.GetInt (PlayerNumber + "Will_Battery");
		Main.Will_Damage = PlayerPrefs.GetInt (PlayerNumber + "Will_Damage");
		Main.Will_DogAttack = PlayerPrefs.GetInt (PlayerNumber + "Will_DogAttack");
		Main.Will_LockSpeed = PlayerPrefs.GetInt (PlayerNumber + "Will_LockSpeed");
		Main.Will_Sprint = PlayerPrefs.GetInt (PlayerNumber + "Will_Sprint");
		Main.CurrentBattery = PlayerPrefs.GetFloat (PlayerNumber + "CurrentBattery");
		Main.Lockpicks = PlayerPrefs.GetInt (PlayerNumber + "LockpickCount");
		Main.Batteries = PlayerPrefs.GetInt (PlayerNumber + "Batteries");
		// SavePointID is restored here and later read by LoadLevel and LoadMusic in LoadSpawn.
		SavePointID = PlayerPrefs.GetInt (PlayerNumber + "SavePointID");
		SaveNumber = PlayerPrefs.GetInt (PlayerNumber + "SaveNumber");
		Main.PlayTimeHours = PlayerPrefs.GetInt (PlayerNumber + "PlayTimeHours");
		// Minutes are stored as a zero-padded string, so they're parsed: "05" gives 5. If parsing
		// fails, TryParse sets PlayTimeMinutes to 0.
		int.TryParse (PlayerPrefs.GetString (PlayerNumber + "PlayTimeMinutes"), out Main.PlayTimeMinutes);

		// This read replaces the value taken from "Batteries" a few lines up, so the
		// "BatteryCount" key that DataSave writes is the one that counts.
		Main.Batteries = PlayerPrefs.GetInt (PlayerNumber + "BatteryCount");
		Main.LightAmmo = PlayerPrefs.GetInt (PlayerNumber + "FlareCount");
		Main.LightAmmo2 = PlayerPrefs.GetInt (PlayerNumber + "FlashbangCount");
		// Each list is looped over a ToArray() snapshot. Assigning through a List<T> indexer
		// during a foreach over the list itself makes the enumerator throw, and the copy avoids
		// that.
		number = 0;
		foreach (int value in DoorStatus.ToArray()) {
			DoorStatus[number] = PlayerPrefs.GetInt (PlayerNumber + "DoorStatus" + number);
			number++;
		}
		number = 0;
		foreach (int value in ItemStatus.ToArray()) {
			ItemStatus[number] = PlayerPrefs.GetInt (PlayerNumber + "ItemStatus" + number);
			number++;
		}
		number = 0;
		foreach (int value in DialogueChoice.ToArray()) {
			DialogueChoice [number] = PlayerPrefs.GetInt (PlayerNumber + "DialogueChoice" + number);
			number++;
		}
		number = 0;
		// Arrays can be written by index while being enumerated, so these loops walk the arrays
		// directly with no snapshot.
		foreach (int value in DialogueTrigger) {
			DialogueTrigger[number] = PlayerPrefs.GetInt (PlayerNumber + "DialogueTrigger" + number);
			number++;
		}
		number = 0;
		foreach (int value in InteractTrigger) {
			InteractTrigger[number] = PlayerPrefs.GetInt (PlayerNumber + "InteractTrigger" + number);
			number++;
		}

		number = 0;
		foreach (int value in CutsceneTrigger) {
			CutsceneTrigger[number] = PlayerPrefs.GetInt (PlayerNumber + "CutsceneTrigger" + number);
			number++;
		}
		number = 0;
		foreach (int value in Cutscenes) {
			Cutscenes[number] = PlayerPrefs.GetInt (PlayerNumber + "Cutscene" + number);
			number++;
		}
		number = 0;
		foreach (int value in EnemyList) {
			EnemyList [number] = PlayerPrefs.GetInt (PlayerNumber + "EnemyList" + number);
			number++;
		}
		number = 0;
		foreach (int value in RedeemedStatus) {
			RedeemedStatus [number] = PlayerPrefs.GetInt (PlayerNumber + "RedeemedStatus" + number);
			number++;
		}
		number = 0;
		// The stored item ids are loaded into this component's list first, then copied out to
		// MainCharacter and its inventory buttons.
		foreach (int value in InvID.ToArray()) {
			InvID [number] = PlayerPrefs.GetInt (PlayerNumber + "InvID" + number);
			number++;
		}
		// Exactly twelve inventory entries are mirrored into MainCharacter.InvID and into each
		// InventoryButton's ItemNumber, so the backpack UI shows the restored items; fewer than
		// twelve entries in either list throws here.
		GetComponent<MainCharacter> ().InvID [0] = InvID [0];
		GetComponent<MainCharacter> ().InvID [1] = InvID [1];
		GetComponent<MainCharacter> ().InvID [2] = InvID [2];
		GetComponent<MainCharacter> ().InvID [3] = InvID [3];
		GetComponent<MainCharacter> ().InvID [4] = InvID [4];
		GetComponent<MainCharacter> ().InvID [5] = InvID [5];
		GetComponent<MainCharacter> ().InvID [6] = InvID [6];
		GetComponent<MainCharacter> ().InvID [7] = InvID [7];
		GetComponent<MainCharacter> ().InvID [8] = InvID [8];
		GetComponent<MainCharacter> ().InvID [9] = InvID [9];
		GetComponent<MainCharacter> ().InvID [10] = InvID [10];
		GetComponent<MainCharacter> ().InvID [11] = InvID [11];
		GetComponent<MainCharacter> ().InvButtons [0].GetComponent<InventoryButton> ().ItemNumber = InvID [0];
		GetComponent<MainCharacter> ().InvButtons [1].GetComponent<InventoryButton> ().ItemNumber = InvID [1];
		GetComponent<MainCharacter> ().InvButtons [2].GetComponent<InventoryButton> ().ItemNumber = InvID [2];
		GetComponent<MainCharacter> ().InvButtons [3].GetComponent<InventoryButton> ().ItemNumber = InvID [3];
		GetComponent<MainCharacter> ().InvButtons [4].GetComponent<InventoryButton> ().ItemNumber = InvID [4];
		GetComponent<MainCharacter> ().InvButtons [5].GetComponent<InventoryButton> ().ItemNumber = InvID [5];
		GetComponent<MainCharacter> ().InvButtons [6].GetComponent<InventoryButton> ().ItemNumber = InvID [6];
		GetComponent<MainCharacter> ().InvButtons [7].GetComponent<InventoryButton> ().ItemNumber = InvID [7];
		GetComponent<MainCharacter> ().InvButtons [8].GetComponent<InventoryButton> ().ItemNumber = InvID [8];
		GetComponent<MainCharacter> ().InvButtons [9].GetComponent<InventoryButton> ().ItemNumber = InvID [9];
		GetComponent<MainCharacter> ().InvButtons [10].GetComponent<InventoryButton> ().ItemNumber = InvID [10];
		GetComponent<MainCharacter> ().InvButtons [11].GetComponent<InventoryButton> ().ItemNumber = InvID [11];
		number = 0;
		// Counts go to both this list and Main.InvCount in the same pass, so Main.InvCount must be
		// at least as long as InvCount.
		foreach (int value in InvCount.ToArray()) {
			InvCount [number] = PlayerPrefs.GetInt (PlayerNumber + "InvCount" + number);
			Main.InvCount [number] = InvCount [number];
			number++;
		}
		// The twelve buttons then get their restored counts, matching the ids set above by index.
		GetComponent<MainCharacter> ().InvButtons [0].GetComponent<InventoryButton> ().ItemCount = InvCount [0];
		GetComponent<MainCharacter> ().InvButtons [1].GetComponent<InventoryButton> ().ItemCount = InvCount [1];
		GetComponent<MainCharacter> ().InvButtons [2].GetComponent<InventoryButton> ().ItemCount = InvCount [2];
		GetComponent<MainCharacter> ().InvButtons [3].GetComponent<InventoryButton> ().ItemCount = InvCount [3];
		GetComponent<MainCharacter> ().InvButtons [4].GetComponent<InventoryButton> ().ItemCount = InvCount [4];
		GetComponent<MainCharacter> ().InvButtons [5].GetComponent<InventoryButton> ().ItemCount = InvCount [5];
		GetComponent<MainCharacter> ().InvButtons [6].GetComponent<InventoryButton> ().ItemCount = InvCount [6];
		GetComponent<MainCharacter> ().InvButtons [7].GetComponent<InventoryButton> ().ItemCount = InvCount [7];
		GetComponent<MainCharacter> ().InvButtons [8].GetComponent<InventoryButton> ().ItemCount = InvCount [8];
		GetComponent<MainCharacter> ().InvButtons [9].GetComponent<InventoryButton> ().ItemCount = InvCount [9];
		GetComponent<MainCharacter> ().InvButtons [10].GetComponent<InventoryButton> ().ItemCount = InvCount [10];
		GetComponent<MainCharacter> ().InvButtons [11].GetComponent<InventoryButton> ().ItemCount = InvCount [11];
	}

	/// <summary>
	/// Writes the current game into the slot named by PlayerNumber, updates the global bookkeeping
	/// keys, then refreshes the load menu so the new save appears.
	/// </summary>
	public void DataSave()
	{
		Debug.Log("保存游戏");
		// Remembers the last slot used; Awake reads this key on the next start.
		PlayerPrefs.SetInt ("PlayerNumber", PlayerNumber);
		GetComponent<Map> ().SaveMaps ();
		// Raises the stored highest slot only when this slot is above it: saving slot 4 when the
		// stored value is 2 stores 4, while saving slot 1 leaves it at 4.
		if (PlayerNumber > PlayerPrefs.GetInt("HighestNumber")) {
			PlayerPrefs.SetInt ("HighestNumber", PlayerNumber);
		}
		// Maps the save point ID to the location label shown in the menus. IDs 13 and 14 use the
		// same label, and any ID outside 0 to 14 keeps the previous SaveLocationString.
		if (SavePointID == 0) {
			SaveLocationString = "保存测试";
		}
		if (SavePointID == 1) {
			SaveLocationString = "医院，";
		} 
		if (SavePointID == 2) {
			SaveLocationString = "医院，礼物店";
		}
		if (SavePointID == 3) {
			SaveLocationString = "医院，小儿科";
		}
		if (SavePointID == 4) {
			SaveLocationString = "医院，自助餐厅";
		}
		if (SavePointID == 5) {
			SaveLocationString = "医院，B号楼";
		}
		if (SavePointID == 6) {
			SaveLocationString = "学校，医务室";
		}
		if (SavePointID == 7) {
			SaveLocationString = "学校，校长室";
		} 
		if (SavePointID == 8) {
			SaveLocationString = "学校，化学实验室";
		}
		if (SavePointID == 9) {
			SaveLocationString = "学校，保安室";
		}
		if (SavePointID == 10) {
			SaveLocationString = "学校，图书馆";
		}
		if (SavePointID == 11) {
			SaveLocationString = "公寓，前厅";
		}
		if (SavePointID == 12) {
			SaveLocationString = "公寓，次卧";
		} 
		if (SavePointID == 13) {
			SaveLocationString = "公寓，壁橱";
		}
		if (SavePointID == 14) {
			SaveLocationString = "公寓，壁橱";
		}

		// HighestNumber is never set below 0 by this class, so in practice this block runs on
		// every save.
		if (HighestNumber >= 0) {
			// Only difficulties 0, 1 and 2 write a display string; any other value leaves the
			// slot's existing string in place.
			if (Main.Difficulty == 0) {
				PlayerPrefs.SetString (PlayerNumber + "DifficultyString", "Normal");
			}
			if (Main.Difficulty == 1) {
				PlayerPrefs.SetString (PlayerNumber + "DifficultyString", "Hard");
			}
			if (Main.Difficulty == 2) {
				PlayerPrefs.SetString (PlayerNumber + "DifficultyString", "Nightmare");
			}
			PlayerPrefs.SetInt (PlayerNumber + "Difficulty", Main.Difficulty);
			PlayerPrefs.SetInt (PlayerNumber + "NewGamePlus", Main.NewGamePlus);
			PlayerPrefs.SetString (PlayerNumber + "NewGamePlusString", NewGamePlusString);
			// These three volume keys are global and are written again below from MainMenu, which
			// overrides these values.
			PlayerPrefs.SetFloat ("SFXVolume", SFXVolume);
			PlayerPrefs.SetFloat ("MasterVolume", MasterVolume);
			PlayerPrefs.SetFloat ("MusicVolume", MusicVolume);
			
			// Player stats, tools, upgrade levels and consumables are written under the same key
			// names DataLoad reads, so renaming a key on one side alone loses that value.
			PlayerPrefs.SetInt (PlayerNumber + "Willpower", Main.Willpower);
			PlayerPrefs.SetInt (PlayerNumber + "SoulRating", Main.SoulRating);
			PlayerPrefsX.SetBool (PlayerNumber + "HasLighter", Main.HasLighter);
			PlayerPrefsX.SetBool (PlayerNumber + "HasFlashlight", Main.HasFlashlight);
			PlayerPrefsX.SetBool (PlayerNumber + "HasTorch", Main.HasTorch);
			PlayerPrefsX.SetBool (PlayerNumber + "HasSecurity", Main.HasSecurity);
			PlayerPrefsX.SetBool (PlayerNumber + "HasUltraLight", Main.HasUltraLight);
			PlayerPrefsX.SetBool (PlayerNumber + "HasCrowbar", Main.HasCrowbar);
			PlayerPrefsX.SetBool (PlayerNumber + "HasBoltcutters", Main.HasBoltcutters);
			PlayerPrefsX.SetBool (PlayerNumber + "HasSurgeryKey", Main.HasSurgeryKey);
			PlayerPrefsX.SetBool (PlayerNumber + "HasElevatorKey", Main.HasElevatorKey);
			PlayerPrefsX.SetBool (PlayerNumber + "HasBrain", Main.HasBrain);
			PlayerPrefsX.SetBool(PlayerNumber + "HasRope", Main.HasRope);
			PlayerPrefs.SetFloat (PlayerNumber + "Health", Main.Health);
			PlayerPrefs.SetFloat (PlayerNumber + "Panic", Main.Panic);
			PlayerPrefs.SetFloat (PlayerNumber + "Sleep", Main.Sleep);
			PlayerPrefs.SetInt (PlayerNumber + "Will_Health", Main.Will_Health);
			PlayerPrefs.SetInt (PlayerNumber + "Will_Panic", Main.Will_Panic);
			PlayerPrefs.SetInt (PlayerNumber + "Will_Sleep", Main.Will_Sleep);
			PlayerPrefs.SetInt (PlayerNumber + "Will_Battery", Main.Will_Battery);
			PlayerPrefs.SetInt (PlayerNumber + "Will_Damage", Main.Will_Damage);
			PlayerPrefs.SetInt (PlayerNumber + "Will_DogAttack", Main.Will_DogAttack);
			PlayerPrefs.SetInt (PlayerNumber + "Will_LockSpeed", Main.Will_LockSpeed);
			PlayerPrefs.SetInt (PlayerNumber + "Will_Sprint", Main.Will_Sprint);
			PlayerPrefs.SetFloat (PlayerNumber + "CurrentBattery", Main.CurrentBattery);
			PlayerPrefs.SetInt (PlayerNumber + "LockpickCount", Main.Lockpicks);
			// Batteries are stored only under "BatteryCount", the key whose read DataLoad keeps.
			PlayerPrefs.SetInt (PlayerNumber + "BatteryCount", Main.Batteries);
			PlayerPrefs.SetInt (PlayerNumber + "FlareCount", Main.LightAmmo);
			PlayerPrefs.SetInt (PlayerNumber + "FlashbangCount", Main.LightAmmo2);
			// SavePointID and the location label are stored together so the menu text and the
			// spawn point agree.
			PlayerPrefs.SetInt (PlayerNumber + "SavePointID", SavePointID);
			PlayerPrefs.SetInt (PlayerNumber + "SaveNumber", SaveNumber);
			PlayerPrefs.SetString (PlayerNumber + "SaveLocation", SaveLocationString);
			PlayerPrefs.SetInt (PlayerNumber + "PlayTimeHours", Main.PlayTimeHours);
			// Settings and bindings are global, so saving any slot updates them for every slot.
			PlayerPrefs.SetFloat ("MasterVolume", MainData.GetComponent<MainMenu> ().MasterVolume);
			PlayerPrefs.SetFloat ("MusicVolume", MainData.GetComponent<MainMenu> ().MusicVolume);
			PlayerPrefs.SetFloat ("SFXVolume", MainData.GetComponent<MainMenu> ().SFXVolume);
			PlayerPrefs.SetFloat ("BrightnessPercent", MainData.GetComponent<MainMenu> ().BrightnessPercent);
			PlayerPrefs.SetString ("Key_Throw", MainData.GetComponent<MainMenu> ().Key_Throw);
			PlayerPrefs.SetString ("Key_Sprint", MainData.GetComponent<MainMenu> ().Key_Sprint);
			PlayerPrefs.SetString ("Key_Jump", MainData.GetComponent<MainMenu> ().Key_Jump);
			PlayerPrefs.SetString ("Key_Push", MainData.GetComponent<MainMenu> ().Key_Push);
			PlayerPrefs.SetString ("Key_Interact", MainData.GetComponent<MainMenu> ().Key_Interact);
			PlayerPrefs.SetString ("Key_Escape", MainData.GetComponent<MainMenu> ().Key_Escape);
			PlayerPrefs.SetString ("Key_Flashlight", MainData.GetComponent<MainMenu> ().Key_Flashlight);
			PlayerPrefs.SetString ("Key_Inventory", MainData.GetComponent<MainMenu> ().Key_Inventory);
			PlayerPrefs.SetString ("Key_Notes", MainData.GetComponent<MainMenu> ().Key_Notes);
			PlayerPrefs.SetString ("Key_Map", MainData.GetComponent<MainMenu> ().Key_Map);
			PlayerPrefs.SetString ("Key_Skill", MainData.GetComponent<MainMenu> ().Key_Skill);
			PlayerPrefs.SetString ("Controller_Throw", MainData.GetComponent<MainMenu> ().ControllerThrow);
			PlayerPrefs.SetString ("Controller_Sprint", MainData.GetComponent<MainMenu> ().ControllerSprint);
			PlayerPrefs.SetString ("Controller_Jump", MainData.GetComponent<MainMenu> ().ControllerJump);
			PlayerPrefs.SetString ("Controller_Push", MainData.GetComponent<MainMenu> ().ControllerPush);
			PlayerPrefs.SetString ("Controller_Interact", MainData.GetComponent<MainMenu> ().ControllerInteract);
			PlayerPrefs.SetString ("Controller_Escape", MainData.GetComponent<MainMenu> ().ControllerEscape);
			PlayerPrefs.SetString ("Controller_Inventory", MainData.GetComponent<MainMenu> ().ControllerInventory);
			PlayerPrefs.SetString ("Controller_Flashlight", MainData.GetComponent<MainMenu> ().ControllerFlashlight);
			PlayerPrefs.SetString ("Controller_Notes", MainData.GetComponent<MainMenu> ().ControllerNotes);
			PlayerPrefs.SetString ("Controller_Map", MainData.GetComponent<MainMenu> ().ControllerMap);
			PlayerPrefs.SetString ("Controller_Skill", MainData.GetComponent<MainMenu> ().ControllerSkill);
			// Hours stay an int; minutes are kept as a display string for the menu labels. Minutes
			// under 10 get a leading zero: 2 hours and 5 minutes shows as "2:05".
			if (Main.PlayTimeHours < 1) {
				// Hours below 1, including negative values, are stored as 0; otherwise this
				// rewrites the same value already stored above.
				PlayerPrefs.SetInt (PlayerNumber + "PlayTimeHours", 0);
			}
			if (Main.PlayTimeHours >= 1) {
				PlayerPrefs.SetInt (PlayerNumber + "PlayTimeHours", Main.PlayTimeHours);
			}
			if (Main.PlayTimeMinutes >= 10) {
				PlayerPrefs.SetString (PlayerNumber + "PlayTimeMinutes", "" + Main.PlayTimeMinutes);
			}
			if (Main.PlayTimeMinutes < 10) {
				PlayerPrefs.SetString (PlayerNumber + "PlayTimeMinutes", "0" + Main.PlayTimeMinutes);
			}
			// Status collections are written by index. The count comes from each collection here,
			// and DataLoad must see the same lengths to read every entry back.
			number = 0;
			foreach (int value in DoorStatus) {
				PlayerPrefs.SetInt (PlayerNumber + "DoorStatus" + number, DoorStatus[number]);
				number++;
			}
			number = 0;
			foreach (int value in ItemStatus) {
				PlayerPrefs.SetInt (PlayerNumber + "ItemStatus" + number, ItemStatus[number]);
				number++;
			}
			number = 0;
			foreach (int value in DialogueChoice) {
				PlayerPrefs.SetInt (PlayerNumber + "DialogueChoice" + number, DialogueChoice [number]);
				number++;
			}
			number = 0;
			foreach (int value in DialogueTrigger) {
				PlayerPrefs.SetInt (PlayerNumber + "DialogueTrigger" + number, DialogueTrigger[number]);
				number++;
			}
			number = 0;
			foreach (int value in Cutscenes) {
				PlayerPrefs.SetInt (PlayerNumber + "Cutscene" + number, Cutscenes[number]);
				number++;
			}
			number = 0;
			foreach (int value in InteractTrigger) {
				PlayerPrefs.SetInt (PlayerNumber + "InteractTrigger" + number, InteractTrigger[number]);
				number++;
			}
			number = 0;
			foreach (int value in CutsceneTrigger) {
				PlayerPrefs.SetInt (PlayerNumber + "CutsceneTrigger" + number, CutsceneTrigger[number]);
				number++;
			}
			number = 0;
			foreach (int value in EnemyList) {
				PlayerPrefs.SetInt (PlayerNumber + "EnemyList" + number, EnemyList[number]);
				number++;
			}
			number = 0;
			foreach (int value in RedeemedStatus) {
				PlayerPrefs.SetInt (PlayerNumber + "RedeemedStatus" + number, RedeemedStatus[number]);
				number++;
			}
			number = 0;
			// The loop count comes from this component's InvID list, but the values come from
			// Main.InvID, which is the live inventory; Main.InvID needs at least as many entries
			// as InvID.
			foreach (int value in InvID) {
				PlayerPrefs.SetInt (PlayerNumber + "InvID" + number, Main.InvID[number]);
				number++;
			}
			number = 0;
			// Counts are likewise taken from Main.InvCount for as many entries as InvCount holds.
			foreach (int value in InvCount) {
				PlayerPrefs.SetInt (PlayerNumber + "InvCount" + number, Main.InvCount[number]);
				number++;
			}
			// Refreshes the slot list so a new or higher slot shows up right away; it uses the
			// HighestNumber field, not the key just written.
			UpdateLoadData ();
			Debug.Log("成功保存");
		}
	}

	/// <summary>
	/// Fills the save menu rows the same way UpdateLoadData fills the load rows, but over SaveMenu;
	/// when MenuInt is 0 it shows the empty-state texts.
	/// </summary>
	private void UpdateSaveData()
	{
		// Keeps the window start inside the saved range: with HighestNumber 3, a MenuInt of 5
		// becomes 3 and a MenuInt of -1 becomes 0.
		MenuInt = Mathf.Clamp (MenuInt, 0, HighestNumber);
		if (MenuInt >= 1) {
			SaveMenu [0].GetComponent<BoxCollider> ().enabled = true;
			if (HighestNumber >= 1) {
				SaveMenu [8].GetComponent<BoxCollider> ().enabled = true;
				// Row 8 always describes the current PlayerNumber slot; its text is built from the
				// slot's stored strings and play time as hours, then ":", then the padded minutes.
				SaveMenu [8].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ PlayerNumber + "NewGameString") + " " + PlayerPrefs.GetString (""+ PlayerNumber + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ PlayerNumber + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ PlayerNumber + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + PlayerNumber + "PlayTimeMinutes");
			}
			if (HighestNumber >= 1) {
				SaveMenu [0].GetComponent<BoxCollider> ().enabled = true;
				// Row i shows slot MenuInt + i: with MenuInt 2, rows 0, 1 and 2 show slots 2, 3
				// and 4. Each row's condition tests HighestNumber against i + 1 rather than
				// against MenuInt + i.
				SaveMenu [0].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ MenuInt + "NewGameString") + " " + PlayerPrefs.GetString (""+ MenuInt + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ MenuInt + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ MenuInt + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + MenuInt + "PlayTimeMinutes");
			}
			if (HighestNumber >= 2) {
				SaveMenu [1].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [1].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 1) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 1) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 1) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 1) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 1) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 3) {
				SaveMenu [2].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [2].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 2) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 2) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 2) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 2) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 2) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 4) {
				SaveMenu [3].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [3].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 3) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 3) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 3) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 3) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 3) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 5) {
				SaveMenu [4].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [4].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 4) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 4) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 4) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 4) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 4) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 6) {
				SaveMenu [5].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [5].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 5) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 5) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 5) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 5) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 5) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 7) {
				SaveMenu [6].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [6].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 6) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 6) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 6) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 6) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 6) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 8) {
				SaveMenu [7].GetComponent<BoxCollider> ().enabled = true;
				SaveMenu [7].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 7) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 7) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 7) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 7) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 7) + "PlayTimeMinutes");
			} 

			// Rows past the number of existing saves are cleared and made unclickable: with
			// HighestNumber 3, rows 3 to 7 are emptied.
			if (HighestNumber < 1) {
				SaveMenu [0].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [0].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 2) {
				SaveMenu [1].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [1].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 3) {
				SaveMenu [2].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [2].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 4) {
				SaveMenu [3].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [3].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 5) {
				SaveMenu [4].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [4].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 6) {
				SaveMenu [5].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [5].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 7) {
				SaveMenu [6].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [6].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 8) {
				SaveMenu [7].GetComponent<BoxCollider> ().enabled = false;
				SaveMenu [7].GetComponent<UILabel> ().text = "";
			}
		} else if (MenuInt == 0) {
			// MenuInt 0 means nothing to list, so every row is cleared and disabled and the first
			// and current-slot rows show the empty-state messages.
			SaveMenu [8].GetComponent<UILabel> ().text = "无最近游戏。";
			SaveMenu [8].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [0].GetComponent<UILabel> ().text = "无可用存档。";
			SaveMenu [0].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [1].GetComponent<UILabel> ().text = "";
			SaveMenu [1].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [2].GetComponent<UILabel> ().text = "";
			SaveMenu [2].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [3].GetComponent<UILabel> ().text = "";
			SaveMenu [3].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [4].GetComponent<UILabel> ().text = "";
			SaveMenu [4].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [5].GetComponent<UILabel> ().text = "";
			SaveMenu [5].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [6].GetComponent<UILabel> ().text = "";
			SaveMenu [6].GetComponent<BoxCollider> ().enabled = false;
			SaveMenu [7].GetComponent<UILabel> ().text = "";
			SaveMenu [7].GetComponent<BoxCollider> ().enabled = false;
		}
	}

	/// <summary>
	/// Rebuilds the load menu rows from stored slot data, shows the empty state when no save
	/// exists, and toggles the scroll arrows. DataSave and the first main-menu frame in Update call
	/// it.
	/// </summary>
	public void UpdateLoadData()
	{
		// Same clamp as the save menu, which keeps the first row inside the range from 0 to
		// HighestNumber.
		MenuInt = Mathf.Clamp (MenuInt, 0, HighestNumber);
		if (MenuInt >= 1) {
			LoadMenu [0].GetComponent<BoxCollider> ().enabled = true;
			if (HighestNumber >= 1) {
				LoadMenu [8].GetComponent<BoxCollider> ().enabled = true;
				// Row 8 describes the slot named by PlayerNumber, which is the last one saved or
				// loaded.
				LoadMenu [8].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ PlayerNumber + "NewGameString") + " " + PlayerPrefs.GetString (""+ PlayerNumber + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ PlayerNumber + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ PlayerNumber + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + PlayerNumber + "PlayTimeMinutes");
			}
			if (HighestNumber >= 1) {
				LoadMenu [0].GetComponent<BoxCollider> ().enabled = true;
				// Row 0 shows slot MenuInt and later rows count up from it; with HighestNumber 2
				// and MenuInt 1, rows 0 and 1 show slots 1 and 2 and rows 2 to 7 are cleared
				// below.
				LoadMenu [0].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ MenuInt + "NewGameString") + " " + PlayerPrefs.GetString (""+ MenuInt + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ MenuInt + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ MenuInt + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + MenuInt + "PlayTimeMinutes");
			}
			if (HighestNumber >= 2) {
				LoadMenu [1].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [1].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 1) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 1) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 1) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 1) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 1) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 3) {
				LoadMenu [2].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [2].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 2) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 2) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 2) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 2) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 2) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 4) {
				LoadMenu [3].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [3].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 3) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 3) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 3) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 3) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 3) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 5) {
				LoadMenu [4].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [4].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 4) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 4) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 4) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 4) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 4) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 6) {
				LoadMenu [5].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [5].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 5) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 5) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 5) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 5) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 5) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 7) {
				LoadMenu [6].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [6].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 6) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 6) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 6) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 6) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 6) + "PlayTimeMinutes");
			}
			if (HighestNumber >= 8) {
				LoadMenu [7].GetComponent<BoxCollider> ().enabled = true;
				LoadMenu [7].GetComponent<UILabel> ().text = "" + PlayerPrefs.GetString (""+ (MenuInt + 7) + "NewGameString") + " " + PlayerPrefs.GetString (""+ (MenuInt + 7) + "DifficultyString") + " - " + PlayerPrefs.GetString (""+ (MenuInt + 7) + "SaveLocation") + "游戏时间：" + PlayerPrefs.GetInt (""+ (MenuInt + 7) + "PlayTimeHours") + ":" + PlayerPrefs.GetString("" + (MenuInt + 7) + "PlayTimeMinutes");
			}

			// Clears rows beyond the number of saves; MenuInt is at least 1 in this branch, so
			// HighestNumber is too after the clamp.
			if (HighestNumber < 1) {
				LoadMenu [8].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [8].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 1) {
				LoadMenu [0].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [0].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 2) {
				LoadMenu [1].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [1].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 3) {
				LoadMenu [2].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [2].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 4) {
				LoadMenu [3].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [3].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 5) {
				LoadMenu [4].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [4].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 6) {
				LoadMenu [5].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [5].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 7) {
				LoadMenu [6].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [6].GetComponent<UILabel> ().text = "";
			}
			if (HighestNumber < 8) {
				LoadMenu [7].GetComponent<BoxCollider> ().enabled = false;
				LoadMenu [7].GetComponent<UILabel> ().text = "";
			}
		}
		// With no saves at all, every row is blanked and disabled, and rows 8 and 0 show the
		// empty-state messages.
		if (HighestNumber == 0) {
			LoadMenu [8].GetComponent<UILabel> ().text = "无最近存档。";
			LoadMenu [8].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [0].GetComponent<UILabel> ().text = "无可用存档。";
			LoadMenu [0].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [1].GetComponent<UILabel> ().text = "";
			LoadMenu [1].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [2].GetComponent<UILabel> ().text = "";
			LoadMenu [2].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [3].GetComponent<UILabel> ().text = "";
			LoadMenu [3].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [4].GetComponent<UILabel> ().text = "";
			LoadMenu [4].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [5].GetComponent<UILabel> ().text = "";
			LoadMenu [5].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [6].GetComponent<UILabel> ().text = "";
			LoadMenu [6].GetComponent<BoxCollider> ().enabled = false;
			LoadMenu [7].GetComponent<UILabel> ().text = "";
			LoadMenu [7].GetComponent<BoxCollider> ().enabled = false;
		}
		// Nine or more saves exceed the eight visible rows, so both menus get working scroll
		// arrows.
		if (HighestNumber >= 9) {
			SaveArrowUp.GetComponent<UILabel> ().enabled = true;
			SaveArrowUp.GetComponent<BoxCollider> ().enabled = true;
			SaveArrowDown.GetComponent<UILabel> ().enabled = true;
			SaveArrowDown.GetComponent<BoxCollider> ().enabled = true;
			LoadArrowUp.GetComponent<UILabel> ().enabled = true;
			LoadArrowUp.GetComponent<BoxCollider> ().enabled = true;
			LoadArrowDown.GetComponent<UILabel> ().enabled = true;
			LoadArrowDown.GetComponent<BoxCollider> ().enabled = true;
		} 
		// Fewer than eight saves hide and disable the arrows; at exactly eight neither branch
		// runs, so the arrows keep whatever state they had.
		if (HighestNumber < 8) {
			SaveArrowUp.GetComponent<UILabel> ().enabled = false;
			SaveArrowUp.GetComponent<BoxCollider> ().enabled = false;
			SaveArrowDown.GetComponent<UILabel> ().enabled = false;
			SaveArrowDown.GetComponent<BoxCollider> ().enabled = false;
			LoadArrowUp.GetComponent<UILabel> ().enabled = false;
			LoadArrowUp.GetComponent<BoxCollider> ().enabled = false;
			LoadArrowDown.GetComponent<UILabel> ().enabled = false;
			LoadArrowDown.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	/// <summary>
	/// Fills the load menu once, on the first frame where MainCharacter reports the main menu as
	/// the current menu.
	/// </summary>
	void Update () 
	{
		if (GetComponent<MainCharacter> ().currentMenu == MainCharacter.CurrentMenu.MainMenu) {
			if (!loadUpdated) {
				loadUpdated = true;
				UpdateLoadData ();
			}
		}
	}
}
