/*
 * Drives the title menu and option screens on Unity. Awake restores stored display, audio,
 * brightness and key settings from PlayerPrefs and builds the resolution popup. Update then runs
 * every frame: it shows the panel group picked by menuSwitch and reads the controller axis to move
 * MenuID or SubMenuID. UI buttons call MenuButtonPressed, which treats MenuID as an action code.
 * The code can switch panels, nudge volumes and brightness, or arm a key rebind that CheckKey
 * finishes on later frames. It can also arm a 1.5 second countdown, after which Update calls
 * SaveData.LoadSpawn or StartNewGame.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {
	/// <summary>
	/// Prompt shown while a rebind waits for input; Update activates it before calling CheckKey,
	/// and CheckKey hides it once a press is taken.
	/// </summary>
	public GameObject CheckKeyText;

	public GameObject MenuButton;
	public GameObject LastMenuButton;
	/// <summary>
	/// Selects which panels Update shows. None hides every sub-panel and lets MenuController steer
	/// MenuID; any other value hands the axis to SubMenuController instead.
	/// </summary>
	public enum MenuSwitch
	{
		None,
		Start,
		Load,
		Options,
	    Video,
		Sound,
		ControlsKeyboard,
		ControlsController,
		EscapeMenu
	}
	public MenuSwitch menuSwitch;
	public KeyCode KeyEnter;
	/// <summary>
	/// Binding captured by CheckKey during a rebind; KeyCode.None means nothing has been pressed
	/// yet, and CheckKey resets it to None after storing it.
	/// </summary>
	public KeyCode KeyPressed;
	/// <summary>
	/// Frame counter that paces CheckKey while CheckingKey is true, so it runs on every second
	/// frame.
	/// </summary>
	int checkFrame;

	/// <summary>
	/// Flags stored under the Particles and WindowedMode prefs. WindowedMode 0 applies a resolution
	/// fullscreen and 1 applies it windowed; any other value applies nothing.
	/// </summary>
	public int ParticleEffects;
	public int WindowedMode;

	public GameObject ParticleEffectObject;
	public GameObject WindowObject;

	public WorldData world;

	public GameObject ResPopupList;
	public GameObject ResLabel;
	/// <summary>
	/// Write index into ResolutionString and ResolutionList while Awake fills them; slot 0 is
	/// reserved for the current screen size.
	/// </summary>
	public int listNo;

	/// <summary>
	/// 1 once SaveResolution has stored display settings. PlayerPrefs returns 0 for a missing key,
	/// so 0 means nothing was saved and Awake uses defaults.
	/// </summary>
	public int ResSet;
	public int resX;
	public int resY;
	/// <summary>
	/// Index into ResolutionList chosen by ChangeResolution from the popup label text.
	/// </summary>
	public int ResolutionInt;
	public int resInt;
	/// <summary>
	/// Request flags set by MenuButtonPressed codes 72 and 73. Update acts on them only on frames
	/// when the Video panel is shown.
	/// </summary>
	public bool changeResolution;
	public bool saveResolution;
	public int ResX;
	public int ResY;

	/// <summary>
	/// Guards the fade-to-black in Update so it is requested only once; nothing in this class
	/// clears it again.
	/// </summary>
	bool FadeStarted;
	public bool StartingGame;
	public bool loadGame;
	/// <summary>
	/// Seconds left before Update starts or loads the game; every start path sets it to 1.5.
	/// </summary>
	public float StartGameTimer;
	public bool GameStarting;
	public GameObject uiCamera;
	public Light MainLight;

	public GameObject BrightnessObject;

	public GameObject M_Load;
	public GameObject M_Difficulty;
	public GameObject M_Options;
	public GameObject M_Controls;
	public GameObject M_ControlsKeyboard;
	public GameObject M_ControlsController;
	public GameObject M_Video;
	public GameObject M_Sound;
	public GameObject M_Escape;

	public bool UsingController;
	/// <summary>
	/// With ControllerDownDelay, a short hold-off that Update counts down past -0.05 seconds before
	/// clearing.
	/// </summary>
	bool ControllerDown;
	float ControllerDownDelay;
	/// <summary>
	/// Action code read by MenuButtonPressed, which handles values from -1 up to 86; MenuController
	/// itself only steps it between 1 and 4.
	/// </summary>
	public int MenuID;
	/// <summary>
	/// Cursor for the open sub-panel, stepped by SubMenuController within a range that depends on
	/// menuSwitch.
	/// </summary>
	public int SubMenuID;
	public int Sub2MenuID;
	public int InGameMenuID;

	public int DialogueChoiceID;
	/// <summary>
	/// Edge latch for axis navigation. It is set while the axis rests inside ±0.2 and cleared after
	/// one step, so a held stick moves a cursor once until it returns to centre.
	/// </summary>
	public bool ControllerOffY;
	public bool ControllerOffX;
	public GameObject SFXOn;
	public GameObject SFXOff;
	public GameObject SFXLoad;
	public Transform audioListener;
	public bool GameStarted;
	public GameObject HoveringObject;
	public TextMesh DescriptionText;
	
	public List<string> CompleteSave = new List<string>();
	public List<string> SaveName = new List<string>();
	public List<string> SaveTime = new List<string>();
	public List<int> Difficulty = new List<int>();
	public int CurrentSave;
	public int TotalSave;
	public int HoverSave;
	/// <summary>
	/// Filled in Start from Screen.resolutions; Awake builds the popup from its own local copy.
	/// </summary>
	public Resolution[] resolutions;
	/// <summary>
	/// Parallel arrays sized in the inspector. Awake writes slot 0 plus one slot per entry of
	/// Screen.resolutions, so each array needs at least that count plus one or Awake throws.
	/// </summary>
	public string[] ResolutionString;
	public Vector2[] ResolutionList;
	public bool FullScreen;
	public GameObject keyInteract;
	public GameObject keyJump;
	public GameObject keySprint;
	public GameObject keyUse;
	public GameObject keyLight;
	public GameObject keyInventory;
	public GameObject keyMap;
	public GameObject keyNotes;
	public GameObject keySkill;
	public GameObject keyEscape;

	public GameObject controlInteract;
	public GameObject controlJump;
	public GameObject controlSprint;
	public GameObject controlUse;
	public GameObject controlLight;
	public GameObject controlInventory;
	public GameObject controlMap;
	public GameObject controlNotes;
	public GameObject controlSkill;
	public GameObject controlEscape;
	public KeyCode Controller_Flashlight;
	public KeyCode Controller_HorizontalAxis;
	public KeyCode Controller_VerticalAxis;
	/// <summary>
	/// Default joystick bindings; CheckKey overwrites the one chosen by CheckID.
	/// </summary>
	public KeyCode Controller_UseItem = KeyCode.JoystickButton3;
	public KeyCode Controller_Throw2 = KeyCode.JoystickButton3;
	public KeyCode Controller_Sprint = KeyCode.JoystickButton2;
	public KeyCode Controller_Jump = KeyCode.JoystickButton0;
	public KeyCode Controller_Interact = KeyCode.JoystickButton1;
	public KeyCode Controller_Cancel = KeyCode.JoystickButton1;
	public KeyCode Controller_Accept = KeyCode.JoystickButton0;
	public KeyCode Controller_Notes;
	public KeyCode Controller_Inventory = KeyCode.JoystickButton8;
	public KeyCode Controller_Map = KeyCode.JoystickButton9;
	public KeyCode Controller_Skill;
	public KeyCode Controller_Escape = KeyCode.JoystickButton6;
	public KeyCode KeyThrow;
	public KeyCode KeyThrow2;
	public KeyCode KeySprint;
	public KeyCode KeyJump;
	public KeyCode KeyPush;
	public KeyCode KeyInteract;
	public KeyCode KeyInventory;
	public KeyCode KeyEscape;
	public KeyCode KeyNotes;
	public KeyCode KeySkill;
	public KeyCode KeyFlashlight;
	public KeyCode KeyMap;

	/// <summary>
	/// Display text for the bindings, read from PlayerPrefs in Awake or set from KeyCode.ToString
	/// in CheckKey, and shown in the controls panels.
	/// </summary>
	public string Key_Throw;
	public string Key_Throw2;
	public string Key_Sprint;
	public string Key_Jump;
	public string Key_Push;
	public string Key_Interact;
	public string Key_Inventory;
	public string Key_Escape;
	public string Key_Notes;
	public string Key_Skill;
	public string Key_Flashlight;
	public string Key_Map;

	public string ControllerThrow;
	public string ControllerThrow2;
	public string ControllerSprint;
	public string ControllerJump;
	public string ControllerPush;
	public string ControllerInteract;
	public string ControllerInventory;
	public string ControllerEscape;
	public string ControllerNotes;
	public string ControllerSkill;
	public string ControllerFlashlight;
	public string ControllerMap;
	//------------Input-----------
	public string InputString; 
	/// <summary>
	/// While true, Update shows CheckKeyText and calls CheckKey every second frame; a CheckID from
	/// 0 to 19 clears it once a binding is stored.
	/// </summary>
	public bool CheckingKey;
	//------------AUDIO-------------
	public float MasterVolume;
	public float MusicVolume;
	public float SFXVolume;
	public float MasterVolumeS;
	public float MusicVolumeS;
	public float SFXVolumeS;
	public GameObject MasterVolumeText;
	public GameObject MusicVolumeText;
	public GameObject SFXVolumeText;
	public GameObject MasterLeft;
	public GameObject MasterRight;
	public GameObject SFXLeft;
	public GameObject SFXRight;
	public GameObject MusicLeft;
	public GameObject MusicRight;
	public GUIStyle ClaireStyle;
	public GUIStyle ClaireStyle2;
	public GameObject Frame;
	public Texture ClaireLogo;

	/// <summary>
	/// Which binding CheckKey writes: 0 to 9 are the keyboard-side bindings and 10 to 19 the
	/// joystick bindings.
	/// </summary>
	public int CheckID;

	public bool Controls;
	public bool Audio;
	public bool Video;

	public Texture ToggleTextureOn;
	public Texture ToggleTextureOff;

	public GameObject mainMenu;
	public GameObject mainMenuObject;
	public GameObject mainmenuCamera;
	public GameObject Claire;

	public bool picked;
	public GUIContent[] list;

	public int listEntry;
	public bool showList;

	public GUIStyle listStyle;

    public GameObject AudioMenu;
   
	public Texture  ArrowUp;
	public Texture  ArrowDown;

	public TextMesh ControllerText;
	/// <summary>
	/// Chooses what CheckKey polls: 0 polls mouse buttons 0 to 6 and 1 polls joystick buttons 0 to
	/// 19.
	/// </summary>
	public int ControllerID;
	public float ControllerTimer = 6f;

	/// <summary>
	/// Light intensity, recomputed as 0.03 × BrightnessPercent in Awake and on the Video panel; the
	/// default percentage 0.33 gives 0.0099.
	/// </summary>
	public float Brightness = 0.1f;
	public float BrightnessPercent = 0.33f;
	bool FirstSet;

	public GameObject SliderMaster;
	public GameObject SliderMusic;
	public GameObject SliderSFX;
	public GameObject SliderBrightness;

	/// <summary>
	/// Writes particles, windowed mode and the live screen size (ResX/ResY) to player preferences,
	/// and ResSet so the next Awake restores them.
	/// </summary>
	public void SaveResolution()
		{
		// Cleared first because Update polls this flag every frame on the Video panel, so each
		// request saves only once.
		saveResolution = false;
		ResX = Screen.width;
		ResY = Screen.height;
		PlayerPrefs.SetInt("Particles", ParticleEffects);
		PlayerPrefs.SetInt("WindowedMode", WindowedMode);
		PlayerPrefs.SetInt("ResX", ResX);
		PlayerPrefs.SetInt("ResY", ResY);
		ResSet = 1;
		PlayerPrefs.SetInt("ResSet", ResSet);
		}

	/// <summary>
	/// Applies the resolution whose text matches the popup label. It looks up the label's text in
	/// ResolutionString and takes that index into ResolutionList. It then calls
	/// Screen.SetResolution fullscreen when WindowedMode is 0 or windowed when it is 1. Update
	/// calls it while the Video panel is shown and changeResolution is set.
	/// </summary>
	public void ChangeResolution()
	{
 
		// FirstSet is forced true here, so the block below runs on every call.
		if(FirstSet == false)
		{
			FirstSet = true;
		}
		if(FirstSet == true)
		{
			// Clearing the flag makes each code 72 press apply a resolution once.
			changeResolution = false;
			resInt = 0;
			// Linear search by text. If several entries match, the last one wins; if none match,
			// ResolutionInt keeps its previous value. Example: label "1280x 720" found in slot 3
			// gives ResolutionInt 3.
			foreach (string ResString in ResolutionString)
				{
				if(ResString == ResLabel.GetComponent<UILabel>().text)
					{
					ResolutionInt = resInt;
					}
				resInt ++;
				}
			
			// Components are cast back to int; they were built from integer widths and heights, so
			// nothing is lost.
			int x = (int)ResolutionList[ResolutionInt].x;
			int y = (int)ResolutionList[ResolutionInt].y;
			if (WindowedMode == 0)
			{
				// A blank box marks fullscreen and "X" marks windowed, the same marks the Video
				// panel in Update uses.
				WindowObject.GetComponent<UILabel>().text = " ";
				Screen.SetResolution(x, y, true);
				
			}
			if(WindowedMode == 1)
			{
				WindowObject.GetComponent<UILabel>().text = "X";
				Screen.SetResolution(x, y, false);
			}
		}
	}
	

	/// <summary>
	/// Restores settings in a fixed order. It sets the volume sliders from prefs and fades the menu
	/// camera in, then applies the display mode from the ResSet prefs and builds the resolution
	/// popup. Next come first-run defaults for audio, brightness and bindings, then the stored
	/// bindings. Last it applies brightness, the volume labels and the menu music level.
	/// </summary>
	void Awake()
	{
		
	// Missing float prefs read as 0, so before any volume has been stored these sliders start at
	// 0.
	SliderMaster.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("MasterVolume");
	SliderMusic.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("MusicVolume");
    SliderSFX.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("SFXVolume");
    
		mainmenuCamera.GetComponent<CameraShake>().FadeFromBlack();

		// ResSet 0, also the value returned for a missing key, takes defaults; 1 restores what
		// SaveResolution wrote.
		ResSet = PlayerPrefs.GetInt("ResSet");
		if(ResSet == 0)
		{
			ParticleEffects = 0;
			WindowedMode = 0;
			
		}

		
		if(ResSet == 1)
		{
			Debug.Log("设置分辨率 ");
			ParticleEffects = PlayerPrefs.GetInt("Particles");
			WindowedMode = PlayerPrefs.GetInt("WindowedMode");
			resX = PlayerPrefs.GetInt("ResX");
			resY = PlayerPrefs.GetInt("ResY");
			// A stored width of 0 means no size was saved, so the current display mode is left
			// alone.
			if(resX != 0)
			{
				if(WindowedMode == 0)
				{
					Screen.SetResolution(resX, resY, true) ;
					
				}
				if(WindowedMode == 1)
				{
					Screen.SetResolution(resX, resY, false) ;
						}
			}
		}
	
		
	
		
		// Local array with the same name as the field; the field is filled separately in Start.
		Resolution[] resolutions = Screen.resolutions;
        
		
		// The popup starts from an empty item list; its first item is the current screen size.
		ResPopupList.GetComponent<UIPopupList>().items = new System.Collections.Generic.List<string>();
        
		// Slot 0 is the live screen size, written as width, "x " and height; 1920 by 1080 gives
		// "1920x 1080".
		ResolutionString[0] = "" + Screen.width + "x "  + Screen.height;
		ResPopupList.GetComponent<UIPopupList>().items.Add(ResolutionString[0]);
		ResolutionList[0] = new Vector2(Screen.width, Screen.height);
		
		
		
		
		
		// Slot i from 1 upward copies Screen.resolutions[i - 1]. With three display modes, slots 1
		// to 3 are filled and listNo ends at 4.
		listNo = 1;
		foreach (Resolution res in resolutions)
			{
			ResolutionList[listNo] = new Vector2(resolutions[listNo - 1].width, resolutions[listNo - 1].height );
			ResolutionString[listNo] = "" + ResolutionList[listNo].x + "x " + ResolutionList[listNo].y;
			
			
				// Only non-empty texts are added to the popup, but the arrays keep every slot, so
				// popup positions and array indices can differ; ChangeResolution finds its entry
				// by text, not by popup position.
				if(ResolutionString[listNo] != "x " && ResolutionString[listNo] != "")
					{
                    ResPopupList.GetComponent<UIPopupList>().items.Add(ResolutionString[listNo]);
				
					}
		
		listNo ++;
		}

		// ControlsSet 0, also what a missing key returns, marks a first run: default volumes,
		// brightness and bindings are written and then read back into the fields.
		if(PlayerPrefs.GetInt("ControlsSet") == 0)
		{
            Debug.Log("第一步设置 ");
			PlayerPrefs.SetFloat("MasterVolume", 1);
			PlayerPrefs.SetFloat("MusicVolume", 1);
			PlayerPrefs.SetFloat("SFXVolume", 1);
			PlayerPrefs.SetFloat("BrightnessPercent", 0.33f);
			PlayerPrefs.SetString("Key_Throw", "Mouse1");
			PlayerPrefs.SetString("Key_Sprint", "Left-Alt");
			PlayerPrefs.SetString("Key_Jump", "Space");
			PlayerPrefs.SetString("Key_Push", "Q");
			PlayerPrefs.SetString("Key_Interact", "E");
			PlayerPrefs.SetString("Key_Escape", "Esc");
			PlayerPrefs.SetString("Key_Flashlight", "F");
			PlayerPrefs.SetString("Key_Inventory", "I");
			PlayerPrefs.SetString("Key_Notes", "N");
			PlayerPrefs.SetString("Key_Map", "M");
			PlayerPrefs.SetString("Key_Skill", "K");
			
			PlayerPrefs.SetString("Controller_Throw", "JoystickButton1");
			PlayerPrefs.SetString("Controller_Sprint", "JoystickButton2");
			PlayerPrefs.SetString("Controller_Jump", "JoystickButton0");
			PlayerPrefs.SetString("Controller_Push", "JoystickButton3");
			PlayerPrefs.SetString("Controller_Interact", "JoystickButton3");
			PlayerPrefs.SetString("Controller_Escape", "JoystickButton8");
			PlayerPrefs.SetString("Controller_Inventory", "JoystickButton7");
			PlayerPrefs.SetString("Controller_Flashlight", "JoystickButton4");
		
			// Once this is written, the check below also sees 1 during this same Awake, so a first
			// run also calls LoadControls and reads every value a second time.
			PlayerPrefs.SetInt("ControlsSet", 1);
			
			MasterVolume = PlayerPrefs.GetFloat("MasterVolume");
			MusicVolume = PlayerPrefs.GetFloat("MusicVolume");
			SFXVolume = PlayerPrefs.GetFloat("SFXVolume");
			
			Key_Throw = PlayerPrefs.GetString("Key_Throw");
			Key_Sprint = PlayerPrefs.GetString("Key_Sprint");
			Key_Jump = PlayerPrefs.GetString("Key_Jump");
			Key_Push = PlayerPrefs.GetString("Key_Push");
			Key_Interact = PlayerPrefs.GetString("Key_Interact");
			Key_Inventory = PlayerPrefs.GetString("Key_Inventory");
			Key_Flashlight = PlayerPrefs.GetString("Key_Flashlight");
			Key_Notes = PlayerPrefs.GetString("Key_Notes");
			Key_Skill = PlayerPrefs.GetString("Key_Skill");
			Key_Map = PlayerPrefs.GetString("Key_Map");
			Key_Escape = PlayerPrefs.GetString("Key_Escape");
			
			ControllerThrow = PlayerPrefs.GetString("Controller_Throw");
			ControllerSprint = PlayerPrefs.GetString("Controller_Sprint");
			ControllerJump = PlayerPrefs.GetString("Controller_Jump");
			ControllerPush = PlayerPrefs.GetString("Controller_Push");
			ControllerInteract = PlayerPrefs.GetString("Controller_Interact");
			ControllerEscape = PlayerPrefs.GetString("Controller_Escape");
			ControllerInventory = PlayerPrefs.GetString("Controller_Inventory");
			ControllerNotes =  PlayerPrefs.GetString("Controller_Notes");
			ControllerMap = PlayerPrefs.GetString("Controller_Map");
			ControllerFlashlight = PlayerPrefs.GetString("Controller_Flashlight");
		
			
		}
		
		if(PlayerPrefs.GetInt("ControlsSet") == 1)
		{
			
			Claire.GetComponent<SaveData>().LoadControls();
			
			MasterVolume = PlayerPrefs.GetFloat("MasterVolume");
			MusicVolume = PlayerPrefs.GetFloat("MusicVolume");
			SFXVolume = PlayerPrefs.GetFloat("SFXVolume");
			
			Key_Throw = PlayerPrefs.GetString("Key_Throw");
			Key_Sprint = PlayerPrefs.GetString("Key_Sprint");
			Key_Jump = PlayerPrefs.GetString("Key_Jump");
			Key_Push = PlayerPrefs.GetString("Key_Push");
			Key_Interact = PlayerPrefs.GetString("Key_Interact");
			Key_Inventory = PlayerPrefs.GetString("Key_Inventory");
			Key_Notes = PlayerPrefs.GetString("Key_Notes");
			Key_Skill = PlayerPrefs.GetString("Key_Skill");
			Key_Map = PlayerPrefs.GetString("Key_Map");
			Key_Escape = PlayerPrefs.GetString("Key_Escape");
			
			ControllerThrow = PlayerPrefs.GetString("Controller_Throw");
			ControllerSprint = PlayerPrefs.GetString("Controller_Sprint");
			ControllerJump = PlayerPrefs.GetString("Controller_Jump");
			ControllerPush = PlayerPrefs.GetString("Controller_Push");
			ControllerInteract = PlayerPrefs.GetString("Controller_Interact");
			ControllerEscape = PlayerPrefs.GetString("Controller_Escape");
			ControllerInventory = PlayerPrefs.GetString("Controller_Inventory");
			ControllerNotes =  PlayerPrefs.GetString("Controller_Notes");
			ControllerMap = PlayerPrefs.GetString("Controller_Map");
			ControllerFlashlight = PlayerPrefs.GetString("Controller_Flashlight");
			
		}
		// Brightness comes from the stored percentage: 0.33 gives MainLight an intensity of
		// 0.0099, and the brightness slider is moved to match.
		BrightnessPercent = PlayerPrefs.GetFloat("BrightnessPercent");
		Brightness = 0.03f * BrightnessPercent;
		MainLight.intensity = Brightness;
		SliderBrightness.GetComponent<UISlider>().value = BrightnessPercent;
        
		
		// The value used from here on is the slider's, set from prefs at the top of Awake. Labels
		// show it as a whole percent: 0.756 shows 76%.
		MasterVolume = Mathf.Clamp(MasterVolume, 0, 1);
		MasterVolume = SliderMaster.GetComponent<UISlider>().value;
		MasterVolumeText.GetComponent<UILabel>().text = "" + Mathf.Round(MasterVolume * 100 ) + "%";
		
		MusicVolume = Mathf.Clamp(MusicVolume, 0, 1);
		MusicVolume = SliderMusic.GetComponent<UISlider>().value;
		MusicVolumeText.GetComponent<UILabel>().text = "" + Mathf.Round(MusicVolume * 100 ) + "%";
		// Menu music plays at a quarter of master times music; master 1 and music 0.8 give 0.2.
		Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().MainMenuPlayer.volume = 0.25f * MasterVolume * MusicVolume;
        
		
		SFXVolume = Mathf.Clamp(SFXVolume, 0, 1);
		SFXVolume = SliderSFX.GetComponent<UISlider>().value;
		SFXVolumeText.GetComponent<UILabel>().text = "" + Mathf.Round(SFXVolume * 100 ) + "%";
		
		
		
		
	}
	
	/// <summary>
	/// Caches the display modes in the public field; Awake has already built the popup from its own
	/// copy.
	/// </summary>
	void Start () {
	
	resolutions = Screen.resolutions;
	}
	
	
	
	


	/// <summary>
	/// Moves from the menu into play. It enables the PanicArea and Cutscene components and clears
	/// the menu state on both this class and MainCharacter. It hides the whole menu hierarchy and
	/// sets the character's graphic type, movement and active model. Last it turns on the audio
	/// manager with its music and ambience objects.
	/// </summary>
	public void LoadGame()
	{
		Debug.Log("载入游戏 ");
        Claire.GetComponent<PanicArea>().enabled = true;
		menuSwitch = MenuSwitch.None;
		Claire.GetComponent<MainCharacter>().currentMenu = MainCharacter.CurrentMenu.None;
		mainMenuObject.SetActiveRecursively(false);
		Claire.GetComponent<Cutscene>().enabled = true;
		GameStarted = true;
		Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Hoodie;
		Claire.GetComponent<MainCharacter>().CanMove = true;
		
		Claire.GetComponent<MainCharacter>().MainClaire.SetActive(true);
		Claire.GetComponent<MainCharacter>().OtherClaire.SetActive(false);
        
		Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().enabled = true;
		
        Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Music.gameObject.SetActive(true);
		Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Ambience.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Begins a fresh game when the countdown in Update ends with loadGame false. It copies the
	/// difficulty stored by MenuButtonPressed codes 5 to 7 into MainCharacter, both as an int and
	/// as the enum. It activates world.MasterLevels[2], which therefore needs at least three
	/// entries, hides the menu, and sets the cutscene to InBed with DialogueNumber -15.
	/// </summary>
	void StartNewGame()
	{
		Claire.GetComponent<MainCharacter>().Difficulty = PlayerPrefs.GetInt("Difficulty");
		Claire.GetComponent<MainCharacter>().difficulty = (MainCharacter.GameDifficulty)PlayerPrefs.GetInt("Difficulty");
		world.MasterLevels[2].SetActive(true);
		
		GameStarted = true;
		menuSwitch = MenuSwitch.None;
		
		mainMenuObject.SetActiveRecursively(false);
		
		Claire.GetComponent<Cutscene>().enabled = true;
		Claire.GetComponent<Cutscene>().cutsceneNumber = Cutscene.CutsceneNumber.InBed;
		Claire.GetComponent<Cutscene>().DialogueNumber = -15;
		Claire.GetComponent<MainCharacter>().currentMenu = MainCharacter.CurrentMenu.None;
	}
	
	void StartGame2()
	{
		
	}
	
	
	/// <summary>
	/// Spawns the click-on sound prefab at the listener and scales its volume by the stored SFX
	/// pref: a prefab at 0.8 with a pref of 0.5 plays at 0.4.
	/// </summary>
	public void ClickOn()
	{
		GameObject clickSound = (GameObject)Instantiate(SFXOn, audioListener.position, audioListener.rotation);
		clickSound.GetComponent<AudioSource>().volume *= PlayerPrefs.GetFloat("SFXVolume");
		
	}
	
	/// <summary>
	/// Same as ClickOn with the SFXOff prefab; Update plays it when the cancel button closes a
	/// panel.
	/// </summary>
	public void ClickOff()
	{
		GameObject clickSound = (GameObject)Instantiate(SFXOff, audioListener.position, audioListener.rotation);
		clickSound.GetComponent<AudioSource>().volume *= PlayerPrefs.GetFloat("SFXVolume");
		
	}
	
	
	/// <summary>
	/// Moves DialogueChoiceID between 1 and 3, one step per push, while the cutscene offers
	/// options. A reading inside ±0.2 re-arms ControllerOffY, readings above 0.2 raise the choice,
	/// and readings below -0.2 lower it. Example: choice 1 and axis 0.7 gives 2, and holding the
	/// stick keeps 2 until it recentres.
	/// </summary>
	void DialogueOptionController()
	{
		if(Input.GetAxisRaw("Y轴 ") > -0.2f && Input.GetAxisRaw("Y轴 ") < 0.2f)
			{
			 
			ControllerOffY = true;
			 
			}
		else
		if(Input.GetAxisRaw("Y轴 ") >= -0.2f)
			{
				if(DialogueChoiceID < 3 && ControllerOffY == true)
				{
					
					ControllerOffY = false;
					DialogueChoiceID ++; 
				}

			}
		else
		if(Input.GetAxisRaw("Y轴 ") <= 0.2f)
			{
			if (DialogueChoiceID > 1 && ControllerOffY == true)
				{
				DialogueChoiceID --; 
				ControllerOffY = false;
				}
			}
					
	}
	
	/// <summary>
	/// Applies the same latched axis stepping as MenuController, but to SubMenuID, with bounds per
	/// panel: Start 0 to 2, Load 3 to 9, Options 10 to 12. Each bound guards only its own
	/// direction, so an ID of 0 carried into Load can climb into 3 to 9 but cannot drop. The other
	/// panels step nothing.
	/// </summary>
	void SubMenuController()
	{
		if(menuSwitch == MenuSwitch.Start)
		{
		if(Input.GetAxisRaw("Y轴 ") > -0.2f && Input.GetAxisRaw("Y轴 ") < 0.2f)
			{
			 
			ControllerOffY = true;
			 
			}
		else
		if(Input.GetAxisRaw("Y轴 ") >= -0.2f)
			{
				if(SubMenuID < 2 && ControllerOffY == true)
				{
					
					ControllerOffY = false;
					SubMenuID ++; 
				}
			}
		else
		if(Input.GetAxisRaw("Y轴 ") <= 0.2f)
			{
			if (SubMenuID > 0 && ControllerOffY == true)
				{
				SubMenuID --; 
				ControllerOffY = false;
				}
			}
		}
		
		if(menuSwitch == MenuSwitch.Load)
		{
		if(Input.GetAxisRaw("Y轴 ") > -0.2f && Input.GetAxisRaw("Y轴 ") < 0.2f)
			{
			 
			ControllerOffY = true;
			 
			}
		else
		if(Input.GetAxisRaw("Y轴 ") >= -0.2f)
			{
				if(SubMenuID < 9 && ControllerOffY == true)
				{
					
					ControllerOffY = false;
					SubMenuID ++; 
				}
			}
		else
		if(Input.GetAxisRaw("Y轴 ") <= 0.2f)
			{
			if (SubMenuID > 3 && ControllerOffY == true)
				{
				SubMenuID --; 
				ControllerOffY = false;
				}
			}
		}
		
		
		if(menuSwitch == MenuSwitch.Options)
		{
		if(Input.GetAxisRaw("Y轴 ") > -0.2f && Input.GetAxisRaw("Y轴 ") < 0.2f)
			{
			 
			ControllerOffY = true;
			 
			}
		else
		if(Input.GetAxisRaw("Y轴 ") >= -0.2f)
			{
				if(SubMenuID < 12 && ControllerOffY == true)
				{
					
					ControllerOffY = false;
					SubMenuID ++; 
				}
			}
		else
		if(Input.GetAxisRaw("Y轴 ") <= 0.2f)
			{
			if (SubMenuID > 10 && ControllerOffY == true)
				{
				SubMenuID --; 
				ControllerOffY = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Steps MenuID through the top entries 1 to 4, which MenuButtonPressed maps to start, load,
	/// options and quit. From 0, the first positive push jumps straight to 2. Otherwise a positive
	/// push adds one up to 4 and a negative push subtracts one down to 1. Example: MenuID 3 with
	/// axis 0.9 gives 4.
	/// </summary>
	void MenuController()
	{
		if(Input.GetAxisRaw("Y轴 ") > -0.2f && Input.GetAxisRaw("Y轴 ") < 0.2f)
			{
			 
			ControllerOffY = true;
			 
			}
		else
		if(Input.GetAxisRaw("Y轴 ") >= -0.2f)
			{
			
				if(MenuID == 0 && ControllerOffY == true)
				{
					ControllerOffY = false;
					MenuID = 2;
					
				}
				else
				if(MenuID < 4 && ControllerOffY == true)
				{
					
					ControllerOffY = false;
					MenuID ++; 
				}
				

			}
		else
		if(Input.GetAxisRaw("Y轴 ") <= 0.2f)
			{
			if (MenuID > 1 && ControllerOffY == true)
				{
				MenuID --; 
				ControllerOffY = false;
				}
			}
	}
	
	/// <summary>
	/// Dispatches on MenuID as an action code; each check is a separate if, but only one can match,
	/// and code 0 does nothing. Codes 1 to 4 open the top panels or quit, and -1 and 35 reload the
	/// Game scene. Codes 5 to 7 store a difficulty and arm the countdown; 8 to 10, 65 and 66 switch
	/// panels. Codes 11 to 16, 67 and 68 nudge volume or brightness, and 17 to 24 and 53 to 64 arm
	/// rebinds. The rest drive saves, notes, dialogue, OpenID, InventoryID and display flags.
	/// </summary>
	public void MenuButtonPressed()
	{
        if(MenuID == 0)
			{
			}
		if(MenuID == 1)
			{
			menuSwitch = MenuSwitch.Start;
			}
		if(MenuID == 2)
			{
			menuSwitch = MenuSwitch.Load;
			}
		if(MenuID == 3)
			{
			menuSwitch = MenuSwitch.Options;
			}
		if(MenuID == 4)
			{
			Application.Quit();
			}	
		if(MenuID == -1)
			{
			Application.LoadLevel("Game");
			}
		// Difficulty 0, 1 or 2 is kept in prefs for StartNewGame. Both cameras fade to black, and
		// Update starts the game 1.5 seconds later with loadGame false.
		if(MenuID == 5)
			{
			PlayerPrefs.SetInt("Difficulty", 0); 
			Claire.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().tempFade = true;
			GameStarting = true;
			loadGame = false;
            StartGameTimer = 1.5f;
			}
		if(MenuID == 6)
			{
			PlayerPrefs.SetInt("Difficulty", 1); 
			Claire.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().tempFade = true;
			GameStarting = true;
			loadGame = false;
            StartGameTimer = 1.5f;
			}
		if(MenuID == 7)
			{
			PlayerPrefs.SetInt("Difficulty", 2); 
			Claire.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().tempFade = true;
			GameStarting = true;
			loadGame = false;
			StartGameTimer = 1.5f;
			}
		if(MenuID == 8)
			{
			menuSwitch = MenuSwitch.Video;
			}
		if(MenuID == 9)
			{
			menuSwitch = MenuSwitch.Sound;
			}
		if(MenuID == 10)
			{
			menuSwitch = MenuSwitch.ControlsKeyboard;
			}
		// Held-button nudges scaled by frame time at 0.3 per second; at 60 frames per second each
		// call moves the volume by 0.005.
		if(MenuID == 11)
			{
			MasterVolume -= 0.3f * Time.deltaTime;
			}
		if(MenuID == 12)
			{
			MasterVolume += 0.3f * Time.deltaTime;
			}
		if(MenuID == 13)
			{
			MusicVolume -= 0.3f * Time.deltaTime;
			}
		if(MenuID == 14)
			{
			MusicVolume += 0.3f * Time.deltaTime;
			}
		if(MenuID == 15)
			{
			SFXVolume -= 0.3f * Time.deltaTime;
			}
		if(MenuID == 16)
			{
			SFXVolume += 0.3f * Time.deltaTime;
			}
		// Rebind codes set CheckID to the binding and ControllerID to the input family. Codes 17
		// to 24, 53 and 54 give CheckID 0 to 9 with mouse polling; 55 to 64 give CheckID 10 to 19
		// with joystick polling.
		if(MenuID == 17)
			{
			ControllerID = 0;
			CheckID = 0;
			CheckingKey = true;
			}
		if(MenuID == 18)
			{
			ControllerID = 0;
			CheckID = 1;
			CheckingKey = true;
			}
		if(MenuID == 19)
			{
			ControllerID = 0;
			CheckID = 2;
			CheckingKey = true;
			}
		if(MenuID == 20)
			{
			ControllerID = 0;
			CheckID = 3;
			CheckingKey = true;
			}
		if(MenuID == 21)
			{
			ControllerID = 0;
			CheckID = 4;
			CheckingKey = true;
			}
		if(MenuID == 22)
			{
			ControllerID = 0;
			CheckID = 5;
			CheckingKey = true;
			}
		if(MenuID == 23)
			{
			ControllerID = 0;
			CheckID = 6;
			CheckingKey = true;
			}
		if(MenuID == 24)
			{
			ControllerID = 0;
			CheckID = 7;
			CheckingKey = true;
			}
			
		if(MenuID == 53)
			{
			ControllerID = 0;
			CheckID = 8;
			CheckingKey = true;
			}
			
		if(MenuID == 54)
			{
			ControllerID = 0;
			CheckID = 9;
			CheckingKey = true;
			}	
			
		if(MenuID == 55)
			{
			ControllerID = 1;
			CheckID = 10;
			CheckingKey = true;
			}
		if(MenuID == 56)
			{
			ControllerID = 1;
			CheckID = 11;
			CheckingKey = true;
			}
		if(MenuID == 57)
			{
			ControllerID = 1;
			CheckID = 12;
			CheckingKey = true;
			}
		if(MenuID == 58)
			{
			ControllerID = 1;
			CheckID = 13;
			CheckingKey = true;
			}
		if(MenuID == 59)
			{
			ControllerID = 1;
			CheckID = 14;
			CheckingKey = true;
			}
		if(MenuID == 60)
			{
			ControllerID = 1;
			CheckID = 15;
			CheckingKey = true;
			}
		if(MenuID == 61)
			{
			ControllerID = 1;
			CheckID = 16;
			CheckingKey = true;
			}
		if(MenuID == 62)
			{
			ControllerID = 1;
			CheckID = 17;
			CheckingKey = true;
			}
			
		if(MenuID == 63)
			{
			ControllerID = 1;
			CheckID = 18;
			CheckingKey = true;
			}		
			
		if(MenuID == 64)
			{
			ControllerID = 1;
			CheckID = 19;
			CheckingKey = true;
			}				
		
			
		
		if(MenuID == 65)
			{
			menuSwitch = MenuSwitch.ControlsKeyboard;
			
			}
		if(MenuID == 66)
			{
			menuSwitch = MenuSwitch.ControlsController;
			
			}
		
		
		
		///LOADER
		
		if(MenuID == 74)
		{
			// Load slots: code 74 loads save MenuInt and codes 25 to 31 load MenuInt + 1 to + 7,
			// so MenuInt 3 with code 27 loads save 6. loadGame true makes Update call LoadSpawn
			// when the countdown ends.
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt;
		}
		if(MenuID == 25)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 1;
		}
		if(MenuID == 26)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 2;
		}
		if(MenuID == 27)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 3;
		}
		if(MenuID == 28)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 4;
		}
		if(MenuID == 29)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 5;
		}
		if(MenuID == 30)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 6;
		}
		if(MenuID == 31)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().MenuInt + 7;
		}
		// Pages the save list one entry per press, keeping MenuInt between 1 and
		// SaveData.HighestNumber.
		if(MenuID == 32)
		{
			if(Claire.GetComponent<SaveData>().MenuInt > 1)
			{
				Claire.GetComponent<SaveData>().MenuInt --;
			}
		}	
		if(MenuID == 33)
		{
			if(Claire.GetComponent<SaveData>().MenuInt < Claire.GetComponent<SaveData>().HighestNumber)
			{
				Claire.GetComponent<SaveData>().MenuInt ++;
			}
		}			
	   
		
		// Loads the save numbered PlayerNumber rather than a listed slot.
		if(MenuID == 34)
		{
			StartGameTimer = 1.5f;
			GameStarting = true;
			loadGame = true;
			Claire.GetComponent<SaveData>().LoadNumber = Claire.GetComponent<SaveData>().PlayerNumber;
		}
		if(MenuID == 35)
			{
			ReturnToMenu();
			}
		// Codes 36 to 38 report dialogue option 1 to 3 to the cutscene.
		if(MenuID == 36)
			{
			Claire.GetComponent<Cutscene>().DialogueSelected = 1;
			}
		if(MenuID == 37)
			{
			Claire.GetComponent<Cutscene>().DialogueSelected = 2;
			}
		if(MenuID == 38)
			{
			Claire.GetComponent<Cutscene>().DialogueSelected = 3;
			}
		
		// Codes 39 to 42 and 71 set MainCharacter.OpenID to 1 through 5.
		if(MenuID == 39)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 1;
			}
		if(MenuID == 40)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 2;
			}
		if(MenuID == 41)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 3;
			}
		if(MenuID == 42)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 4;
			}
		
		if(MenuID == 71)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			}
		
		// These two codes only raise flags; Update performs the change or save on the next frame
		// the Video panel is shown.
		if(MenuID == 72)
			{
			changeResolution = true;
			
			}
		if(MenuID == 73)
			{
			saveResolution = true;
			}
		
		// Note rows: codes 43 to 50 read note MenuInt + 0 to + 7, so MenuInt 2 with code 45 reads
		// note 4.
		if(MenuID == 43)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 0 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}
		if(MenuID == 44)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 1 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}	
		if(MenuID == 45)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 2 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}
		if(MenuID == 46)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 3 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}	
		if(MenuID == 47)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 4 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}
		if(MenuID == 48)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 5 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}	
		if(MenuID == 49)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 6 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}
		if(MenuID == 50)
			{
			Claire.GetComponent<MainCharacter>().OpenID = 5;
			Claire.GetComponent<Notes>().ReadNumber = 7 + Claire.GetComponent<Notes>().MenuInt;
			Claire.GetComponent<Notes>().ReadNote();
			}
		
		
		// Pages notes, keeping MenuInt between 0 and notesUnlocked - 8 so all eight rows map to
		// unlocked notes; with 11 unlocked, MenuInt stops at 3, covering notes 3 to 10.
		if(MenuID == 51)
			{
			if(Claire.GetComponent<Notes>().MenuInt > 0)
			{
				Claire.GetComponent<Notes>().MenuInt --;
			}
			}
		if(MenuID == 52)
			{
			if(Claire.GetComponent<Notes>().MenuInt < Claire.GetComponent<Notes>().notesUnlocked - 8)
			{
				Claire.GetComponent<Notes>().MenuInt ++;
			}
			}
		
		// Brightness nudges move 0.15 per second of frame time; the Video panel clamps the
		// percentage to 0 to 1.
		if(MenuID == 67)
			{
			BrightnessPercent -= 0.15f * Time.deltaTime;
			}
		if(MenuID == 68)
			{
			BrightnessPercent += 0.15f * Time.deltaTime;
			}
		// Both toggles flip between 0 and 1; any other stored value is left unchanged.
		if(MenuID == 69)
			{
			if(ParticleEffects == 0)
			{
				ParticleEffects = 1;
			}
			else
			if(ParticleEffects == 1)
			{
				ParticleEffects = 0;
			}
			}
     if(MenuID == 70)
			{
			if(WindowedMode == 0)
			{
				WindowedMode = 1;
			}
			else
			if(WindowedMode == 1)
			{
				WindowedMode = 0;
			}
			}
			
		// Codes 75 to 86 select inventory slots 1 to 12.
		if(MenuID == 75)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 1;
			}
		if(MenuID == 76)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 2;
			}
		if(MenuID == 77)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 3;
			}
		if(MenuID == 78)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 4;
			}	
		if(MenuID == 79)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 5;
			}
		if(MenuID == 80)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 6;
			}
		if(MenuID == 81)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 7;
			}
		if(MenuID == 82)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 8;
			}
		if(MenuID == 83)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 9;
			}
		if(MenuID == 84)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 10;
			}
		if(MenuID == 85)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 11;
			}
		if(MenuID == 86)
			{
			Claire.GetComponent<MainCharacter>().InventoryID = 12;
			}
		
	}
	
	void ReturnToMenu()
	{
		// Same scene reload as code -1.
		Application.LoadLevel("Game");
	}
	
	
	/// <summary>
	/// Polls one input family per call and, if a button went down this frame, stores it as the
	/// binding chosen by CheckID. ControllerID 0 checks only mouse buttons 0 to 6 and ControllerID
	/// 1 only joystick buttons 0 to 19. When several go down together, the later check wins:
	/// JoystickButton2 and JoystickButton5 together bind 5.
	/// </summary>
	void CheckKey()
	{
		if(ControllerID == 0)
			{
		if (Input.GetKeyDown (KeyCode.Mouse0))
			{
			KeyPressed = KeyCode.Mouse0;
			}
		if (Input.GetKeyDown (KeyCode.Mouse1))
			{
			KeyPressed = KeyCode.Mouse1;
			}
		if (Input.GetKeyDown (KeyCode.Mouse2))
			{
			KeyPressed = KeyCode.Mouse2;
			}
		if (Input.GetKeyDown (KeyCode.Mouse3))
			{
			KeyPressed = KeyCode.Mouse3;
			}
		if (Input.GetKeyDown (KeyCode.Mouse4))
			{
			KeyPressed = KeyCode.Mouse4;
			}
		if (Input.GetKeyDown (KeyCode.Mouse5))
			{
			KeyPressed = KeyCode.Mouse5;
			}
		if (Input.GetKeyDown (KeyCode.Mouse6))
			{
			KeyPressed = KeyCode.Mouse6;
			}
			}
		if(ControllerID == 1)
			{
			
		if (Input.GetKeyDown (KeyCode.JoystickButton0))
			{
			KeyPressed = KeyCode.JoystickButton0;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton1))
			{
			KeyPressed = KeyCode.JoystickButton1;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton2))
			{
			KeyPressed = KeyCode.JoystickButton2;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton3))
			{
			KeyPressed = KeyCode.JoystickButton3;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton4))
			{
			KeyPressed = KeyCode.JoystickButton4;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton5))
			{
			KeyPressed = KeyCode.JoystickButton5;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton6))
			{
			KeyPressed = KeyCode.JoystickButton6;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton7))
			{
			KeyPressed = KeyCode.JoystickButton7;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton8))
			{
			KeyPressed = KeyCode.JoystickButton8;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton9))
			{
			KeyPressed = KeyCode.JoystickButton9;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton10))
			{
			KeyPressed = KeyCode.JoystickButton10;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton11))
			{
			KeyPressed = KeyCode.JoystickButton11;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton12))
			{
			KeyPressed = KeyCode.JoystickButton12;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton13))
			{
			KeyPressed = KeyCode.JoystickButton13;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton14))
			{
			KeyPressed = KeyCode.JoystickButton14;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton15))
			{
			KeyPressed = KeyCode.JoystickButton15;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton16))
			{
			KeyPressed = KeyCode.JoystickButton16;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton17))
			{
			KeyPressed = KeyCode.JoystickButton17;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton18))
			{
			KeyPressed = KeyCode.JoystickButton18;
			}
		if (Input.GetKeyDown (KeyCode.JoystickButton19))
			{
			KeyPressed = KeyCode.JoystickButton19;
			}
			}
		//---Check Key
		if(KeyPressed != KeyCode.None)
			{
			// Each CheckID from 0 to 19 plays the click, stores the KeyCode and its text, and ends
			// capture. Any other CheckID stores nothing and leaves CheckingKey set, though the
			// press is still discarded and the prompt hidden below.
			if(CheckID == 0)
				{
				ClickOn();
				KeyInteract = KeyPressed;
				Key_Interact = KeyInteract.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 1)
				{
				ClickOn();
				KeyJump = KeyPressed;
				Key_Jump = KeyJump.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 2)
				{
				ClickOn();
				KeySprint = KeyPressed;
				Key_Sprint = KeySprint.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 3)
				{
				ClickOn();
				KeyThrow = KeyPressed;
				Key_Throw = KeyThrow.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 4)
				{
				ClickOn();
				KeyFlashlight = KeyPressed;
				Key_Flashlight = KeyFlashlight.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 5)
				{
				ClickOn();
				KeyInventory = KeyPressed;
				Key_Inventory = KeyInventory.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 6)
				{
				ClickOn();
				KeyEscape = KeyPressed;
				Key_Escape = KeyEscape.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 7)
				{
				ClickOn();
				KeyMap = KeyPressed;
				Key_Map = KeyMap.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 8)
				{
				ClickOn();
				KeyNotes = KeyPressed;
				Key_Notes = KeyNotes.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 9)
				{
				ClickOn();
				KeySkill = KeyPressed;
				Key_Skill = KeySkill.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 10)
				{
				ClickOn();
				Controller_Interact = KeyPressed;
				ControllerInteract = Controller_Interact.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 11)
				{
				ClickOn();
				Controller_Jump = KeyPressed;
				ControllerJump = Controller_Jump.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 12)
				{
				ClickOn();
				Controller_Sprint = KeyPressed;
				ControllerSprint = Controller_Sprint.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 13)
				{
				ClickOn();
				Controller_Throw2 = KeyPressed;
				ControllerThrow = Controller_Throw2.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 14)
				{
				ClickOn();
				Controller_Flashlight = KeyPressed;
				ControllerFlashlight = Controller_Flashlight.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 15)
				{
				ClickOn();
				Controller_Inventory = KeyPressed;
				ControllerInventory = Controller_Inventory.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 16)
				{
				ClickOn();
				Controller_Escape = KeyPressed;
				ControllerEscape = Controller_Escape.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 17)
				{
				ClickOn();
				Controller_Map = KeyPressed;
				ControllerMap = Controller_Map.ToString();
				CheckingKey = false;
				}					

			else if(CheckID == 18)
				{
				ClickOn();
				Controller_Notes = KeyPressed;
				ControllerNotes = Controller_Notes.ToString();
				CheckingKey = false;
				}
			else if(CheckID == 19)
				{
				ClickOn();
				Controller_Skill = KeyPressed;
				ControllerSkill = Controller_Skill.ToString();
				CheckingKey = false;
				}
				
				
			// Reset so the next capture starts from no press.
			KeyPressed = KeyCode.None;
			CheckKeyText.SetActive(false);
			}
	}
	
	/// <summary>
	/// Runs the menu each frame in a fixed order: the start countdown, key-capture pacing, Escape,
	/// then panel visibility and per-panel refresh for menuSwitch. After that come dialogue choice
	/// input, cancel handling and axis navigation; once play has begun, the menu music fades out.
	/// </summary>
	void Update () 
	{
	
		
		if(GameStarting == true)
		{
		if(FadeStarted == false)
		{
			FadeStarted = true;
			mainmenuCamera.GetComponent<CameraShake>().FadeToBlack();
			mainmenuCamera.GetComponent<CameraShake>().tempFade = true;
		}
			// Counts down from 1.5; at 60 frames per second the game starts or loads about 90
			// frames later. loadGame picks the branch, and both branches clear the flags so each
			// request fires once.
			StartGameTimer -= Time.deltaTime;
			if(StartGameTimer <= 0)
			{
				GameStarting = false;
				if(loadGame == true)
				{
					Claire.GetComponent<SaveData>().LoadSpawn();
					loadGame = false;
					GameStarting = false;
					
				}
				else
				if(loadGame == false)
				{
				StartNewGame();
					loadGame = false;
					GameStarting = false;
				}
				
			}
		}
		
		if(CheckingKey == true)
			{
				// Paces CheckKey to every second frame: checkFrame goes from 0 to 1 on one frame;
				// on the next it calls CheckKey, drops to -1 and is raised back to 0.
				if(checkFrame >= 1)
				{
				CheckKeyText.SetActive(true);
				CheckKey();
				checkFrame = -1;
				}
				checkFrame ++;
			}
			
		
		// Escape returns to the top menu only before play starts.
		if(Input.GetKeyDown(KeyCode.Escape))
			{
			if(GameStarted == false)
				{
				menuSwitch = MenuSwitch.None;
				}
			}
			
			//MENUSETTINGS
			if(menuSwitch == MenuSwitch.None)
			{
			// Each state rewrites the visibility of every panel root, so only that state's panels
			// show; Sound and both controls states also keep M_Options visible behind them.
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(false);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
			}
			if(menuSwitch == MenuSwitch.Start)
			{
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(true);
			M_Options.SetActiveRecursively(false);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
				}
			if(menuSwitch == MenuSwitch.Load)
			{
			M_Load.SetActiveRecursively(true);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(false);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
				}
			if(menuSwitch == MenuSwitch.Options)
			{
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(true);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
				}
			if(menuSwitch == MenuSwitch.Video)
			{
			
			// The particles box shows "X" when ParticleEffects is 0, while the windowed box shows
			// "X" when WindowedMode is 1.
			if(ParticleEffects == 0)
			{
				ParticleEffectObject.GetComponent<UILabel>().text = "X";
			}
			if(ParticleEffects == 1)
			{
				ParticleEffectObject.GetComponent<UILabel>().text = " ";
			}
			
			if(WindowedMode == 0)
			{
				WindowObject.GetComponent<UILabel>().text = " ";
			}
			if(WindowedMode == 1)
			{
				WindowObject.GetComponent<UILabel>().text = "X";
			}
			if(changeResolution == true)
				{
					Debug.Log("正在更改分辨率 ");
				
				ChangeResolution();
				}
			if(saveResolution == true)
				{
					Debug.Log("正在保存分辨率 ");
					SaveResolution();
				}
			
			// Clamps the percentage and turns it into light intensity (0.03 × percent, so 0.5
			// gives 0.015). Then it takes the slider's value and shows it as a whole percent.
			BrightnessPercent = Mathf.Clamp(BrightnessPercent, 0, 1);
			Brightness = 0.03f * BrightnessPercent;
			MainLight.intensity = Brightness;
			BrightnessPercent = SliderBrightness.GetComponent<UISlider>().value;
			BrightnessObject.GetComponent<UILabel>().text = "" + Mathf.Round(BrightnessPercent * 100) + "%";
			BrightnessObject.GetComponent<UILabel>().text = "" + Mathf.Round(BrightnessPercent * 100) + "%";
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(false);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(true);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
			}
			if(menuSwitch == MenuSwitch.Sound)
			{
			
			// Same slider reads as in Awake, repeated every frame so moving a slider updates the
			// labels and the menu music at once.
			MasterVolume = Mathf.Clamp(MasterVolume, 0, 1);
			MasterVolume = SliderMaster.GetComponent<UISlider>().value;
			MasterVolumeText.GetComponent<UILabel>().text = "" + Mathf.Round(MasterVolume * 100 ) + "%";
			
			MusicVolume = Mathf.Clamp(MusicVolume, 0, 1);
			MusicVolume = SliderMusic.GetComponent<UISlider>().value;
			MusicVolumeText.GetComponent<UILabel>().text = "" + Mathf.Round(MusicVolume * 100 ) + "%";
			Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().MainMenuPlayer.volume = 0.25f * MasterVolume * MusicVolume;
			
			SFXVolume = Mathf.Clamp(SFXVolume, 0, 1);
			SFXVolume = SliderSFX.GetComponent<UISlider>().value;
			SFXVolumeText.GetComponent<UILabel>().text = "" + Mathf.Round(SFXVolume * 100 ) + "%";
			
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(true);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(true);
			M_Escape.SetActive(false);
				}
			
			if(menuSwitch == MenuSwitch.ControlsController)
			{

			// Each label is a fixed prefix plus the binding string, so a rebind made in CheckKey
			// appears the next frame this panel is shown.
			controlInteract.GetComponent<UILabel>().text = "互动： " + ControllerInteract;
			controlJump.GetComponent<UILabel>().text = "跳跃：" + ControllerJump;
			controlSprint.GetComponent<UILabel>().text = "冲刺： " + ControllerSprint;
			controlUse.GetComponent<UILabel>().text = "使用/投掷： " + ControllerThrow;
			controlLight.GetComponent<UILabel>().text = "照明： " + ControllerFlashlight;
			controlInventory.GetComponent<UILabel>().text = "物品栏： " + ControllerInventory;
			controlMap.GetComponent<UILabel>().text = "地图： " + ControllerMap;
			controlNotes.GetComponent<UILabel>().text = "纸条：" + ControllerNotes;
			controlSkill.GetComponent<UILabel>().text = "灵魂： " + ControllerSkill;
			controlEscape.GetComponent<UILabel>().text = "退出：" + ControllerEscape;

			
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(true);
			M_Controls.SetActive(true);
			M_ControlsController.SetActiveRecursively(true);
			M_ControlsKeyboard.SetActiveRecursively(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
			
				}	
			
			if(menuSwitch == MenuSwitch.ControlsKeyboard)
			{

			// Keyboard panel, built the same way from the Key_ strings.
			keyInteract.GetComponent<UILabel>().text = "互动： " + Key_Interact;
			keyJump.GetComponent<UILabel>().text = "跳跃：" + Key_Jump;
			keySprint.GetComponent<UILabel>().text = "冲刺： " + Key_Sprint;
			keyUse.GetComponent<UILabel>().text = "使用/投掷： " + Key_Throw;
			keyLight.GetComponent<UILabel>().text = "照明： " + Key_Flashlight;
			keyInventory.GetComponent<UILabel>().text = "物品栏： " + Key_Inventory;
			keyMap.GetComponent<UILabel>().text = "地图： " + Key_Map;
			keyNotes.GetComponent<UILabel>().text = "纸条：" + Key_Notes;
			keySkill.GetComponent<UILabel>().text = "灵魂： " + Key_Skill;
			keyEscape.GetComponent<UILabel>().text = "退出：" + Key_Escape;
			
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(true);
			M_Controls.SetActive(true);
			M_ControlsController.SetActiveRecursively(false);
			M_ControlsKeyboard.SetActiveRecursively(true);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(false);
			
				}
			if(menuSwitch == MenuSwitch.EscapeMenu)
			{
			M_Load.SetActiveRecursively(false);
			M_Difficulty.SetActiveRecursively(false);
			M_Options.SetActiveRecursively(false);
			M_Controls.SetActive(false);
			M_Video.SetActiveRecursively(false);
			M_Sound.SetActiveRecursively(false);
			M_Escape.SetActive(true);
				}
			
			
			// While the cutscene offers a choice, the axis also moves DialogueChoiceID, separately
			// from the menu navigation below.
			if(Claire.GetComponent<Cutscene>().DialogueOption == true)
				{
					DialogueOptionController();
				}
			
			if(GameStarted == false)
				{
					// Before play starts, the cancel button (JoystickButton1 by default) closes
					// any panel with the off click.
					if(Input.GetKeyDown(Controller_Cancel))
					{
					ClickOff();
					menuSwitch = MenuSwitch.None;
					}
				
				// The hold-off runs below zero and clears at -0.05, so starting from 0 it lasts
				// about three frames at 60 frames per second.
				if(ControllerDown == true)
					{
					ControllerDownDelay -= Time.deltaTime;
					if(ControllerDownDelay <= -0.05f)
					{
					ControllerDown = false;
					ControllerDownDelay = 0;
					}
					}
				}
			// With no panel open, the axis steers MenuID; with any panel open, it steers SubMenuID
			// instead.
			if(menuSwitch == MenuSwitch.None)
				{
				MenuController();
				}
			if(menuSwitch != MenuSwitch.None)
				{
				SubMenuController();	
				}
			
			if(GameStarted == true)
				{
				// After play begins, menu music loses one unit of volume per second; from 0.25 it
				// reaches zero after about a quarter second.
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().MainMenuPlayer.volume -= Time.deltaTime;
				}
	
	}
}
