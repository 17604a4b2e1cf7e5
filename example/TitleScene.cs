// The game's title scene, built in code as the engine loads a scene: the objects the started
// scripts read, wired as the scene's inspector wires them. Missing art is a blank placeholder.
// The example and the tests build it with TitleScene.Build() and click with Click(menuId).
// Objects named by the scripts' own fields (Player.InventoryScreen, Notes.NoteObjects, ...) are
// reached through those fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class TitleScene
{
	// Roots: the menu object (MainMenu, WorldData), the player "Claire" (tag Player), the title
	// (MainMenu.mainMenuObject: TitleScreen and TitleMenus), the HUD with the in-game screens, the
	// music player, and the prefabs (under an inactive holder, out of the running scene as assets are).
	public GameObject Menu, Claire, Title, TitleScreen, TitleMenus, Hud, AudioPlayer, Prefabs;
	public GameObject MainCamera, TitleCamera, UICamera, GlitchCamera, MainLight, Dog;
	public MainMenu MainMenu;
	public WorldData World;
	public MainCharacter Player;
	public SaveData Save;
	public Map Map;
	public Notes Notes;
	public Cutscene Cutscene;
	public PanicArea Panic;
	public ClaireAnim Anim;
	public MainGUI Gui;
	public ItemDatabase Items;
	public AudioManager Audio;
	// WorldData.MasterLevels (index 2 is the house of the new game) and SubLevels; the save points
	// (SaveData.SaveLocation, one per SavePointID) sit in them.
	public GameObject[] Levels, SubLevels;
	public GameObject House, ClaireInBed, BedroomDoor, FirstLight, RoomShadow, DreamTrack, Crickets;
	public Transform[] SavePoints;
	// The title panels (MainMenu.M_*), the load and save rows (0-7 the slots, 8 the latest).
	public GameObject DifficultyPanel, LoadPanel, OptionsPanel, ControlsPanel, KeyboardPanel, ControllerPanel, VideoPanel, SoundPanel, EscapePanel;
	public GameObject[] LoadRows, SaveRows, InvButtons;
	public GameObject DialogueObject, DialogueHUD, InteractHUD, Blackscreen;

	/// <summary>Frames in each blank sprite sheet.</summary>
	public const int Frames = 10;

	/// <summary>Builds the scene; every Awake runs once the whole scene is wired.</summary>
	public static TitleScene Build()
	{
		var scene = new TitleScene();
		Engine.LoadScene(scene.Wire);
		return scene;
	}

	/// <summary>What an NGUI menu button does on click.</summary>
	public void Click(int menuId)
	{
		MainMenu.MenuID = menuId;
		MainMenu.MenuButtonPressed();
	}

	/// <summary>From the title into play as the example goes: New game, a difficulty (MenuID 5-7),
	/// the InBed lines on Space until its choice, and its choice 3 (out of bed).</summary>
	public void NewGame(int difficultyId)
	{
		ToInBedChoice(difficultyId);
		Press(KeyCode.Alpha3);
	}

	/// <summary>New game and a difficulty (MenuID 5-7), then the InBed lines on Space until its choice.</summary>
	public void ToInBedChoice(int difficultyId)
	{
		Engine.Step();
		Click(1);
		Click(difficultyId);
		Engine.Run(2f);
		for (int i = 0; i < 40 && !Cutscene.DialogueOption; i++) Press(KeyCode.Space);
	}

	/// <summary>A key held for one frame, released the next.</summary>
	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}

	/// <summary>Claire in game in the adult body, as a load ends (MainMenu.LoadGame), one frame on.</summary>
	public void InGame()
	{
		MainMenu.LoadGame();
		Engine.Step();
	}

	void Wire()
	{
		Prefabs = Obj("Prefabs", null, false);
		// The player comes first, so its Awake fills missing volumes before the menu reads them.
		Claire = Obj("Claire", null, true, typeof(MainCharacter), typeof(SaveData), typeof(Map), typeof(Notes), typeof(Cutscene),
			typeof(PanicArea), typeof(ClaireAnim), typeof(MainGUI), typeof(AudioReverbZone), typeof(ItemDatabase), typeof(BoxCollider));
		Claire.tag = "Player";
		Player = Claire.GetComponent<MainCharacter>();
		Save = Claire.GetComponent<SaveData>();
		Map = Claire.GetComponent<Map>();
		Notes = Claire.GetComponent<Notes>();
		Cutscene = Claire.GetComponent<Cutscene>();
		Panic = Claire.GetComponent<PanicArea>();
		Anim = Claire.GetComponent<ClaireAnim>();
		Gui = Claire.GetComponent<MainGUI>();
		Items = Claire.GetComponent<ItemDatabase>();
		// The menu and the game enable these when play starts.
		Cutscene.enabled = false;
		Panic.enabled = false;

		Menu = Obj("Menu", null, true, typeof(MainMenu), typeof(WorldData));
		MainMenu = Menu.GetComponent<MainMenu>();
		World = Menu.GetComponent<WorldData>();
		MainCamera = Obj("MainCamera", null, true, typeof(Camera), typeof(CameraShake), typeof(Vignetting), typeof(NoiseEffect));
		MainCamera.tag = "MainCamera";
		MainCamera.transform.position = new Vector3(0, 2, -10);
		// A flat 2D view: the flashlight aims at the mouse's point on it.
		MainCamera.GetComponent<Camera>().orthographic = true;
		TitleCamera = Obj("MenuCamera", null, true, typeof(Camera), typeof(CameraShake), typeof(BloomAndLensFlares), typeof(GlowEffect));
		UICamera = Obj("UICamera", null, true, typeof(Camera));
		GlitchCamera = Obj("GlitchCamera", null, false, typeof(Camera), typeof(GlitchTexture));
		Each(GlitchCamera.GetComponent<GlitchTexture>(), n => Obj(n, GlitchCamera).transform, Enumerable.Range(1, 19).Select(i => "Glitch" + i).ToArray());
		GlitchCamera.GetComponent<GlitchTexture>().GlitchMoving = true;
		MainLight = Obj("MainLight", null, true, typeof(Light));
		Levels = Enumerable.Range(0, 7).Select(i => Obj("Level" + i, null, false)).ToArray();
		SubLevels = Enumerable.Range(0, 6).Select(i => Obj("SubLevel" + i, Levels[4], false)).ToArray();
		House = Levels[2];
		House.name = "House";
		World.Claire = Claire;
		World.MasterLevels = Levels;
		World.SubLevels = SubLevels;
		AudioPlayer = Obj("AudioPlayer", null, true, typeof(AudioListener), typeof(AudioManager));
		Audio = AudioPlayer.GetComponent<AudioManager>();
		Audio.enabled = false;
		Hud = Obj("HUD");
		Title = Obj("Title");
		TitleScreen = Obj("TitleScreen", Title);
		TitleMenus = Obj("TitleMenus", Title);

		WirePlayer();
		WireSave();
		WireMapAndNotes();
		WireCutscene();
		WireAudio();
		WireMenu();
		foreach (Component c in new Component[] { Player, Anim, Cutscene, Items, Audio, MainMenu, Notes, MainCamera.GetComponent<CameraShake>(), TitleCamera.GetComponent<CameraShake>() }) Art(c);
	}

	void WirePlayer()
	{
		MainCharacter p = Player;
		p.MainMenuData = Menu;
		p.main = MainMenu;
		p.AudioPlayer = AudioPlayer;
		p.MainCamera = MainCamera;
		p.MainMenuCamera = TitleCamera;
		p.GlitchCamera = GlitchCamera;
		p.currentMenu = MainCharacter.CurrentMenu.MainMenu;
		p.graphicType = MainCharacter.GraphicType.None;
		p.CurrentBattery = 1;
		p.CanMoveLeft = p.CanMoveRight = true;
		// The bodies: the adult one (MainClaire, with arms and the flashlight arm) and the young one.
		p.ClaireCollider = Obj("ClaireCollider", Claire, true, typeof(BoxCollider), typeof(MainCollider));
		p.ClaireCollider.GetComponent<MainCollider>().Claire = Claire;
		p.ClaireCollider.tag = "ClaireGraphic";
		p.MainClaire = Sprite("MainClaire", Claire);
		p.AnimationBody = Sprite("AnimationBody", p.MainClaire);
		p.StandardArm = Obj("StandardArm", p.MainClaire);
		p.FlashlightArm = Sprite("FlashlightArm", p.MainClaire, false);
		p.FlashGraphic = Sprite("FlashGraphic", p.FlashlightArm);
		p.FlashGraphic2 = Sprite("FlashGraphic2", p.FlashlightArm);
		p.OtherClaire = Sprite("OtherClaire", Claire, false);
		FlashlightAim aim = p.FlashlightArm.AddComponent<FlashlightAim>();
		aim.Claire = Claire;
		aim.MainArm = true;
		aim.FlashGraphic = p.FlashGraphic;
		aim.camera = MainCamera.GetComponent<Camera>();
		aim.ScreenAim = Obj("ScreenAim", Claire);
		Anim.AnimatedObject = p.AnimationBody;
		Anim.ActualArm = Sprite("ActualArm", p.StandardArm);
		Anim.FlashlightArm = p.FlashlightArm;
		Anim.OtherClaire = p.OtherClaire;
		Anim.ChildFootsteps = Sound("ChildFootsteps");
		Anim.AdultFootsteps = Sound("AdultFootsteps");
		Each(p, n => Obj(n, Claire, false), "LighterObject", "FlashlightObject", "LightPixel", "LightPixel2");
		Each(p, n => Obj(n, Claire, false, typeof(Light), typeof(LightFlicker)), "LightObject", "LightObject2", "SpotObject", "SpotObject2");
		p.GunAim = Obj("GunAim", Claire);
		p.FlashlightBar = Sprite("FlashlightBar", Hud);
		p.InteractHUD = InteractHUD = Obj("InteractHUD", Hud, false);
		p.InteractHUD.AddComponent<ButtonAnim>().Letter = Text("Letter", p.InteractHUD);

		// The in-game screens; InGameMenus is the backdrop the inventory, map and notes share.
		Each(p, n => Obj(n, Hud, false), "InGameMenus", "InventoryScreen", "MapScreen", "NoteScreen", "NoteSubscreen", "SkillScreen", "EscapeScreen", "OptionsScreen", "DeadScreen", "SaveMenu");
		Each(p, n => Text(n, p.InventoryScreen), "HeartText", "BrainText", "FlareText", "BatteryText", "FlashbangText");
		p.Brain = Sprite("Brain", p.InventoryScreen);
		TextMesh description = Text("ItemDescription", p.InventoryScreen), itemName = Text("ItemName", p.InventoryScreen);
		InvButtons = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			InvButtons[i] = Obj("InvButton" + i, p.InventoryScreen, true, typeof(BoxCollider), typeof(UIButtonColor), typeof(InventoryButton));
			InventoryButton b = InvButtons[i].GetComponent<InventoryButton>();
			b.InventoryNumber = i + 1;
			b.ItemNumber = -1;
			b.Claire = Claire;
			b.ItemButton = true;
			b.ObjectGraphic = Sprite("Graphic", InvButtons[i]);
			b.HoverGraphic = Sprite("Hover", InvButtons[i]);
			b.ItemBackground = Sprite("Background", InvButtons[i]);
			b.ItemDescription = description;
			b.ItemName = itemName;
			Art(b);
		}
		p.InvButtons = InvButtons;
		// An empty inventory (-1 in each slot) and no notes found.
		p.InvID = Enumerable.Repeat(-1, 12).ToList();
		p.Notes = Zeros(18);
		p.InvCount = Zeros(12);

		Each(p, Sound, "HeartbeatSFX", "HeartbeatSFX2", "FlashlightSFX", "LighterSFX", "LighterSFX2", "LandingSound", "JumpingSound_Kid", "JumpingSound_Adult", "ItemNote", "ItemGet", "ItemFail", "PhoneRinger");
		p.HitEffect = Obj("HitEffect", Prefabs);
		p.FlarePrefab = Obj("Flare", Prefabs, true, typeof(FlareObject), typeof(Rigidbody), typeof(BoxCollider));
		// The flare flies left at its own speed (Throw turns it for the right); the bait flies as a flare does.
		p.FlarePrefab.GetComponent<FlareObject>().Speed = -10;
		p.Flashbang = Obj("Flashbang", Prefabs, true, typeof(FlareObject), typeof(Rigidbody), typeof(BoxCollider));
		// The bait flies as a flare does, lasts 10 s and shows a soul per point of health.
		p.BaitPrefab = Obj("BaitPrefab", Prefabs, true, typeof(FlareObject), typeof(Bait), typeof(Rigidbody), typeof(BoxCollider));
		p.BaitPrefab.GetComponent<Bait>().BaitLifetime = 10f;
		Each(p.BaitPrefab.GetComponent<Bait>(), n => Sprite(n, p.BaitPrefab), "Soul1", "Soul2", "Soul3", "Soul4", "Soul5");
		// The dog, off until a level brings it; its body is a flipbook.
		p.Dog = Dog = Obj("Anubis", null, false, typeof(Dog));
		Dog dog = Dog.GetComponent<Dog>();
		dog.AnimationBody = Sprite("AnimationBody", Dog);
		Anim body = dog.AnimationBody.AddComponent<Anim>();
		body.AnimatedObject = dog.AnimationBody;
		body.Dog = true;
		Art(body);
		Each(dog, Sound, "Bark1", "Bark2", "Bark3", "Whine", "Growl");
	}

	void WireSave()
	{
		SaveData s = Save;
		s.MainData = Menu;
		s.Main = Player;
		s.Player = Claire;
		s.world = World;
		LoadPanel = Obj("M_Load", TitleMenus, false);
		s.LoadMenu = LoadRows = Rows("LoadRow", LoadPanel);
		s.SaveMenu = SaveRows = Rows("SaveRow", Player.SaveMenu);
		Each(s, n => Label(n, LoadPanel, true), "LoadArrowUp", "LoadArrowDown");
		Each(s, n => Label(n, Player.SaveMenu, true), "SaveArrowUp", "SaveArrowDown");
		// Save point 0 is in the house, 1 in level 3, 2-4 in the sub-levels, the rest in level 4.
		SavePoints = new Transform[15];
		for (int i = 0; i < SavePoints.Length; i++)
		{
			SavePoints[i] = Obj("SavePoint" + i, i == 0 ? House : i == 1 ? Levels[3] : i <= 4 ? SubLevels[i - 2] : Levels[4]).transform;
			SavePoints[i].position = new Vector3(10 + 20 * i, 0, 0);
		}
		s.SaveLocation = SavePoints;
		s.DoorStatus = Zeros(64);
		s.ItemStatus = Zeros(64);
		s.DialogueChoice = Zeros(16);
		s.InvID = Zeros(12);
		s.InvCount = Zeros(12);
		s.NoteStatus = new int[18];
		s.KeyStatus = new int[16];
		s.Cutscenes = new int[Enum.GetValues(typeof(Cutscene.CutsceneNumber)).Length];
		s.CutsceneTrigger = new int[32];
		s.DialogueTrigger = new int[32];
		s.InteractTrigger = new int[32];
		s.RedeemedStatus = new int[16];
		s.EnemyList = new int[64];
	}

	void WireMapAndNotes()
	{
		Map m = Map;
		GameObject screen = Player.MapScreen;
		m.Location = Label("Location", screen, false);
		m.ClaireGraphic = Sprite("ClaireMarker", screen);
		m.ClaireCurrent = Obj("ClaireCurrent", screen);
		m.Maps = Enumerable.Range(0, 9).Select(i => Obj("Map" + i, screen)).ToArray();
		m.MapBGs = Enumerable.Range(0, 10).Select(i => Sprite("MapBG" + i, screen)).ToArray();
		// As many rooms per map as Map.UpdateMap names.
		int[] rooms = { 35, 35, 53, 15 };
		GameObject[][] objects = Enumerable.Range(0, 4).Select(i => Enumerable.Range(0, rooms[i]).Select(r => Sprite("Room" + r, m.Maps[i], false)).ToArray()).ToArray();
		m.MapObjects = objects[0]; m.MapObjectsUnlocks = new int[rooms[0]];
		m.MapObjects2 = objects[1]; m.MapObjectsUnlocks2 = new int[rooms[1]];
		m.MapObjects3 = objects[2]; m.MapObjectsUnlocks3 = new int[rooms[2]];
		m.MapObjects4 = objects[3]; m.MapObjectsUnlocks4 = new int[rooms[3]];

		Notes n = Notes;
		n.NoteObject = Obj("NoteObject", Player.NoteScreen);
		n.NoteBackground = Sprite("NoteBackground", Player.NoteScreen);
		n.ArrowUp = Text("NoteArrowUp", Player.NoteScreen).gameObject;
		n.ArrowDown = Text("NoteArrowDown", Player.NoteScreen).gameObject;
		n.TitleText = Text("TitleText", Player.NoteSubscreen);
		n.NoteText = Text("NoteText", Player.NoteSubscreen);
		n.Titles = Enumerable.Range(1, 18).Select(i => "Note " + i).ToList();
		n.NotesList = new int[18];
		n.NoteObjects = Enumerable.Range(0, 8).Select(i => Text("NoteRow" + i, Player.NoteScreen).gameObject).ToArray();
		foreach (GameObject row in n.NoteObjects) row.AddComponent<BoxCollider>();
		// A row is switched on once a note is found for it; the first also says when none is.
		foreach (GameObject row in n.NoteObjects.Skip(1)) row.SetActive(false);
	}

	void WireCutscene()
	{
		Cutscene c = Cutscene;
		c.Claire = Claire;
		c.Anubis = Dog;
		c.map = Menu;
		c.MainCamera = MainCamera;
		c.DialogueHUD = DialogueHUD = Sprite("DialogueHUD", Hud, false);
		c.animateString = Text("AnimatedText", Hud);
		Each(c, n => Text(n, Hud), "DialogueText", "Dialogue", "UnderText", "TutorialText");
		c.DialogueObject = DialogueObject = Obj("DialogueChoices", Hud, false);
		Each(c, n => Label(n, DialogueObject, true), "DialogueOption1", "DialogueOption2", "DialogueOption3");
		Player.DialogueText = c.DialogueText;
		Each(Player, n => Text(n, DialogueObject), "Option1", "Option2", "Option3");
		c.Blackscreen = Blackscreen = Sprite("Blackscreen", MainCamera, false);
		// The bedroom of the new game's opening scene.
		c.ClaireInBed = ClaireInBed = Sprite("ClaireInBed", House);
		c.ClaireBedroomDoor = BedroomDoor = Obj("BedroomDoor", House);
		c.FirstLight = FirstLight = Obj("FirstLight", House, true, typeof(Light));
		c.ClaireRoomShadow = RoomShadow = Source("RoomShadow", House, false).gameObject;
		c.GummieBearTrack = DreamTrack = Source("DreamTrack", House, false).gameObject;
		// The dream song fades in until the quarrel (InBed step -2) turns it to a fade out.
		DreamTrack.AddComponent<AudioFadeOut>().FadeSpeed = -0.2f;
		c.StartCricket = Crickets = Source("Crickets", House, false).gameObject;
		Crickets.AddComponent<AudioFadeOut>().enabled = false;
		Each(c, Sound, "SaveSound", "SFXLightPop", "DoorMovementAudio", "DoorBumpAudio", "ClosetLastHit", "DoorLockedAudio", "DoorCreakAudio", "DoorKnockAudio", "DoorOpenAudio", "BedAudio");

		PanicArea a = Panic;
		a.SpawnAudio = true;
		a.AudioManager = AudioPlayer;
		Each(a, Sound, "Aud1", "Aud2", "Aud3", "Aud4", "Aud5", "Aud6");
		Each(a, n => Sprite(n, MainCamera), "PanicShadow1", "PanicShadow2", "PanicShadow3", "PanicShadow4", "Static");
		a.BlackScreen = Sprite("PanicBlackScreen", MainCamera, false);
	}

	void WireAudio()
	{
		AudioManager a = Audio;
		a.Claire = Claire;
		a.Level = AudioManager.level.MainMenu;
		a.MusicSpeed = 1;
		// Music and ambience wake when play starts.
		Each(a, n => Source(n, AudioPlayer, false), "Music", "Ambience");
		Each(a, n => Source(n, AudioPlayer), "Tension", "MainMenuPlayer", "Sprint", "Glitch", "Glitch2");
		// The tension layer is silent until an enemy comes near.
		a.Tension.volume = 0;
		Each(a, Sound, Enumerable.Range(1, 10).Select(i => "Amb" + i).ToArray());
	}

	void WireMenu()
	{
		MainMenu m = MainMenu;
		m.world = World;
		m.Claire = Claire;
		m.mainMenu = Menu;
		m.mainmenuCamera = TitleCamera;
		m.uiCamera = UICamera;
		m.MainLight = MainLight.GetComponent<Light>();
		m.audioListener = AudioPlayer.transform;
		// The key bindings the first run writes as labels.
		m.KeyThrow = KeyCode.Mouse1;
		m.KeyThrow2 = KeyCode.Mouse2; // flashbang and bait, a binding with no label
		m.KeySprint = KeyCode.LeftAlt;
		m.KeyJump = KeyCode.Space;
		m.KeyPush = KeyCode.Q;
		m.KeyInteract = KeyCode.E;
		m.KeyEscape = KeyCode.Escape;
		m.KeyFlashlight = KeyCode.F;
		m.KeyInventory = KeyCode.I;
		m.KeyNotes = KeyCode.N;
		m.KeyMap = KeyCode.M;
		m.KeySkill = KeyCode.K;
		Each(m, Sound, "SFXOn", "SFXOff", "SFXLoad");
		m.mainMenuObject = Title;
		Player.MainMenuScreen = TitleScreen;
		Player.MainMenuMenus = TitleMenus;
		m.Frame = Sprite("Frame", TitleScreen);
		Each(m, n => Text(n, TitleScreen), "DescriptionText", "ControllerText");
		m.CheckKeyText = Text("CheckKeyText", TitleMenus).gameObject;
		m.CheckKeyText.SetActive(false);
		m.M_Difficulty = DifficultyPanel = Obj("M_Difficulty", TitleMenus, false);
		m.M_Load = LoadPanel;
		m.M_Options = OptionsPanel = Obj("M_Options", TitleMenus, false);
		m.M_Controls = ControlsPanel = Obj("M_Controls", OptionsPanel, false);
		m.M_ControlsKeyboard = KeyboardPanel = Obj("M_ControlsKeyboard", ControlsPanel, false);
		m.M_ControlsController = ControllerPanel = Obj("M_ControlsController", ControlsPanel, false);
		m.M_Video = VideoPanel = Obj("M_Video", TitleMenus, false);
		m.M_Sound = m.AudioMenu = SoundPanel = Obj("M_Sound", OptionsPanel, false);
		m.M_Escape = EscapePanel = Obj("M_Escape", TitleMenus, false);
		Each(m, n => Label(n, KeyboardPanel, false), "keyInteract", "keyJump", "keySprint", "keyUse", "keyLight", "keyInventory", "keyMap", "keyNotes", "keySkill", "keyEscape");
		Each(m, n => Label(n, ControllerPanel, false), "controlInteract", "controlJump", "controlSprint", "controlUse", "controlLight", "controlInventory", "controlMap", "controlNotes", "controlSkill", "controlEscape");
		Each(m, n => Label(n, VideoPanel, false), "ParticleEffectObject", "WindowObject", "ResLabel", "BrightnessObject");
		Each(m, n => Label(n, SoundPanel, false), "MasterVolumeText", "MusicVolumeText", "SFXVolumeText");
		Each(m, n => Sprite(n, SoundPanel), "MasterLeft", "MasterRight", "MusicLeft", "MusicRight", "SFXLeft", "SFXRight");
		m.ResPopupList = Obj("ResPopupList", VideoPanel, true, typeof(UIPopupList));
		m.SliderBrightness = Obj("SliderBrightness", VideoPanel, true, typeof(UISlider));
		Each(m, n => Obj(n, SoundPanel, true, typeof(UISlider)), "SliderMaster", "SliderMusic", "SliderSFX");
		// One entry for the start-up size, then one per screen mode.
		m.ResolutionString = new string[Screen.resolutions.Length + 1];
		m.ResolutionList = new Vector2[Screen.resolutions.Length + 1];
	}

	// --- small builders ---

	static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] parts)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		foreach (Type t in parts) go.AddComponent(t);
		return go;
	}

	// Sets each named public field of target to what make builds under that name.
	static void Each(object target, Func<string, object> make, params string[] fields)
	{
		foreach (string f in fields) target.GetType().GetField(f).SetValue(target, make(f));
	}

	static GameObject Sprite(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
		return go;
	}

	static TextMesh Text(string name, GameObject parent)
	{
		return Sprite(name, parent).AddComponent<TextMesh>();
	}

	// An NGUI label; a clickable one has the collider NGUI buttons take clicks on.
	static GameObject Label(string name, GameObject parent, bool clickable)
	{
		return clickable ? Obj(name, parent, true, typeof(UILabel), typeof(BoxCollider)) : Obj(name, parent, true, typeof(UILabel));
	}

	static GameObject[] Rows(string name, GameObject parent)
	{
		return Enumerable.Range(0, 9).Select(i => Label(name + i, parent, true)).ToArray();
	}

	static AudioSource Source(string name, GameObject parent, bool active = true)
	{
		AudioSource s = Obj(name, parent, active).AddComponent<AudioSource>();
		s.clip = new AudioClip { name = name };
		s.loop = true;
		return s;
	}

	// A one-shot sound prefab: plays on spawn at the SFX volume and removes itself.
	GameObject Sound(string name)
	{
		GameObject go = Obj(name, Prefabs, true, typeof(AudioSource), typeof(AudioControl), typeof(DestroyAfterTime));
		go.GetComponent<AudioSource>().clip = new AudioClip { name = name };
		go.GetComponent<DestroyAfterTime>().Timer = 1f;
		return go;
	}

	static List<int> Zeros(int n) { return new List<int>(new int[n]); }

	// Missing art is a blank placeholder: each unset texture, material, clip or font field gets its
	// own blank one, and each empty texture array Frames blank frames.
	static void Art(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(c);
			Type t = f.FieldType;
			if (t == typeof(Texture[]) && ((Array)v).Length == 0) f.SetValue(c, Enumerable.Range(0, Frames).Select(i => new Texture(f.Name + i)).ToArray());
			if (v != null) continue;
			if (t == typeof(Texture)) f.SetValue(c, new Texture(f.Name));
			else if (t == typeof(Material)) f.SetValue(c, new Material { name = f.Name });
			else if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
			else if (t == typeof(Font)) f.SetValue(c, new Font { name = f.Name });
		}
	}
}
