// The game's title scene, built in code as the engine loads a scene: the objects the started
// scripts read, wired as the scene's inspector wires them. Missing art is a blank placeholder.
// The example and the tests build it with TitleScene.Build() and click with Click(menuId).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class TitleScene
{
	// Roots: the menu object (MainMenu, WorldData), the player, the title screen and its panels,
	// the in-game HUD and screens, the music player, and the prefabs (an inactive holder, so they
	// stay out of the running scene as assets do).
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
	// Levels: MasterLevels (index 2 is the house of the new game) and SubLevels; save points
	// (SaveData.SaveLocation, one per SavePointID) sit in them.
	public GameObject[] Levels, SubLevels;
	public GameObject House, ClaireInBed, BedroomDoor, FirstLight, RoomShadow, DreamTrack, Crickets;
	public Transform[] SavePoints;
	// Title panels (MainMenu.M_*), the load rows and the in-game screens.
	public GameObject DifficultyPanel, LoadPanel, OptionsPanel, ControlsPanel, KeyboardPanel, ControllerPanel, VideoPanel, SoundPanel, EscapePanel;
	public GameObject[] LoadRows, SaveRows, InvButtons, NoteRows;
	public GameObject InGameMenus, InventoryScreen, MapScreen, NoteScreen, NoteSubscreen, SkillScreen, EscapeScreen, OptionsScreen, DeadScreen, SaveMenu;
	public GameObject DialogueObject, DialogueHUD, InteractHUD, Blackscreen;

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

	void Wire()
	{
		Prefabs = Obj("Prefabs", null, false);
		// The player comes first, so its Awake fills missing volumes before the menu reads them.
		Claire = Obj("Claire");
		Claire.tag = "Player";
		Player = Claire.AddComponent<MainCharacter>();
		Save = Claire.AddComponent<SaveData>();
		Map = Claire.AddComponent<Map>();
		Notes = Claire.AddComponent<Notes>();
		Cutscene = Claire.AddComponent<Cutscene>();
		Panic = Claire.AddComponent<PanicArea>();
		Anim = Claire.AddComponent<ClaireAnim>();
		Gui = Claire.AddComponent<MainGUI>();
		Claire.AddComponent<AudioReverbZone>();
		Items = Claire.AddComponent<ItemDatabase>();
		// The menu and the game enable these when play starts.
		Cutscene.enabled = false;
		Panic.enabled = false;

		Menu = Obj("Menu");
		MainMenu = Menu.AddComponent<MainMenu>();
		World = Menu.AddComponent<WorldData>();
		Cameras();
		Levels = Enumerable.Range(0, 6).Select(i => Obj("Level" + i, null, false)).ToArray();
		SubLevels = Enumerable.Range(0, 3).Select(i => Obj("SubLevel" + i, Levels[4], false)).ToArray();
		House = Levels[2];
		House.name = "House";
		World.Claire = Claire;
		World.MasterLevels = Levels;
		World.SubLevels = SubLevels;
		AudioPlayer = Obj("AudioPlayer");
		AudioPlayer.AddComponent<AudioListener>();
		Audio = AudioPlayer.AddComponent<AudioManager>();
		Audio.enabled = false;
		Hud = Obj("HUD");
		// The title: the screen (logo, buttons) and the menus (the panels MainMenu switches).
		Title = Obj("Title");
		TitleScreen = Obj("TitleScreen", Title);
		TitleMenus = Obj("TitleMenus", Title);

		WirePlayer();
		WireAnim();
		WireSave();
		WireMap();
		WireNotes();
		WireCutscene();
		WirePanic();
		WireAudio();
		WireMenu();
		foreach (Component c in new Component[] { Player, Anim, Cutscene, Items, Audio, MainMenu, Notes, MainCamera.GetComponent<CameraShake>(), TitleCamera.GetComponent<CameraShake>() }) Art(c);
	}

	void Cameras()
	{
		MainCamera = Obj("MainCamera");
		MainCamera.tag = "MainCamera";
		MainCamera.transform.position = new Vector3(0, 2, -10);
		MainCamera.AddComponent<Camera>();
		MainCamera.AddComponent<CameraShake>();
		MainCamera.AddComponent<Vignetting>();
		MainCamera.AddComponent<NoiseEffect>();
		TitleCamera = Obj("MenuCamera");
		TitleCamera.AddComponent<Camera>();
		TitleCamera.AddComponent<CameraShake>();
		TitleCamera.AddComponent<BloomAndLensFlares>();
		TitleCamera.AddComponent<GlowEffect>();
		UICamera = Obj("UICamera");
		UICamera.AddComponent<Camera>();
		GlitchCamera = Obj("GlitchCamera", null, false);
		GlitchCamera.AddComponent<Camera>();
		GlitchCamera.AddComponent<GlitchTexture>();
		MainLight = Obj("MainLight");
		MainLight.AddComponent<Light>();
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
		p.CanMoveLeft = true;
		p.CanMoveRight = true;
		p.ClaireCollider = Obj("ClaireCollider", Claire);
		p.ClaireCollider.tag = "ClaireGraphic";
		p.ClaireCollider.AddComponent<BoxCollider>();
		p.MainClaire = Sprite("MainClaire", Claire);
		p.AnimationBody = Sprite("AnimationBody", p.MainClaire);
		p.StandardArm = Obj("StandardArm", p.MainClaire);
		Sprite("ActualArm", p.StandardArm);
		p.FlashlightArm = Sprite("FlashlightArm", p.MainClaire, false);
		p.FlashGraphic = Sprite("FlashGraphic", p.FlashlightArm);
		p.FlashGraphic2 = Sprite("FlashGraphic2", p.FlashlightArm);
		FlashlightAim aim = p.FlashlightArm.AddComponent<FlashlightAim>();
		aim.Claire = Claire;
		aim.MainArm = true;
		aim.FlashGraphic = p.FlashGraphic;
		aim.camera = MainCamera.GetComponent<Camera>();
		aim.ScreenAim = Obj("ScreenAim", Claire);
		p.OtherClaire = Sprite("OtherClaire", Claire, false);
		p.LighterObject = Obj("LighterObject", Claire, false);
		p.FlashlightObject = Obj("FlashlightObject", Claire, false);
		p.LightObject = Lamp("LightObject");
		p.LightObject2 = Lamp("LightObject2");
		p.SpotObject = Lamp("SpotObject");
		p.SpotObject2 = Lamp("SpotObject2");
		p.LightPixel = Obj("LightPixel", Claire, false);
		p.LightPixel2 = Obj("LightPixel2", Claire, false);
		p.GunAim = Obj("GunAim", Claire);
		p.FlashlightBar = Sprite("FlashlightBar", Hud);
		p.InteractHUD = InteractHUD = Obj("InteractHUD", Hud, false);
		p.InteractHUD.AddComponent<ButtonAnim>().Letter = Text("Letter", p.InteractHUD);

		// The in-game screens: InGameMenus is the backdrop the inventory, map and notes share.
		p.InGameMenus = InGameMenus = Obj("InGameMenus", Hud, false);
		p.InventoryScreen = InventoryScreen = Obj("InventoryScreen", Hud, false);
		p.MapScreen = MapScreen = Obj("MapScreen", Hud, false);
		p.NoteScreen = NoteScreen = Obj("NoteScreen", Hud, false);
		p.NoteSubscreen = NoteSubscreen = Obj("NoteSubscreen", Hud, false);
		p.SkillScreen = SkillScreen = Obj("SkillScreen", Hud, false);
		p.EscapeScreen = EscapeScreen = Obj("EscapeScreen", Hud, false);
		p.OptionsScreen = OptionsScreen = Obj("OptionsScreen", Hud, false);
		p.DeadScreen = DeadScreen = Obj("DeadScreen", Hud, false);
		p.SaveMenu = SaveMenu = Obj("SaveMenu", Hud, false);
		p.HeartText = Text("HeartText", InventoryScreen);
		p.BrainText = Text("BrainText", InventoryScreen);
		p.FlareText = Text("FlareText", InventoryScreen);
		p.BatteryText = Text("BatteryText", InventoryScreen);
		p.FlashbangText = Text("FlashbangText", InventoryScreen);
		p.Brain = Sprite("Brain", InventoryScreen);
		TextMesh description = Text("ItemDescription", InventoryScreen), itemName = Text("ItemName", InventoryScreen);
		InvButtons = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			InvButtons[i] = Obj("InvButton" + i, InventoryScreen);
			InvButtons[i].AddComponent<BoxCollider>();
			InvButtons[i].AddComponent<UIButtonColor>();
			InventoryButton b = InvButtons[i].AddComponent<InventoryButton>();
			b.InventoryNumber = i;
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
		p.InvID = Zeros(12);
		p.InvCount = Zeros(12);

		foreach (string s in new[] { "HeartbeatSFX", "HeartbeatSFX2", "FlashlightSFX", "LighterSFX", "LighterSFX2", "LandingSound", "JumpingSound_Kid", "JumpingSound_Adult", "ItemNote", "ItemGet", "ItemFail", "PhoneRinger" })
			typeof(MainCharacter).GetField(s).SetValue(p, Sound(s));
		p.HitEffect = Obj("HitEffect", Prefabs);
		p.FlarePrefab = Throwable("Flare");
		p.Flashbang = Throwable("Flashbang");
		p.BaitPrefab = Obj("BaitPrefab", Prefabs);
		p.BaitPrefab.AddComponent<Bait>();
		p.BaitPrefab.AddComponent<Rigidbody>();
		p.BaitPrefab.AddComponent<BoxCollider>();
		// The dog, off until a level brings it; its body is a flipbook.
		Dog = Obj("Anubis", null, false);
		Dog dog = Dog.AddComponent<Dog>();
		dog.AnimationBody = Sprite("AnimationBody", Dog);
		Anim body = dog.AnimationBody.AddComponent<Anim>();
		body.AnimatedObject = dog.AnimationBody;
		body.Dog = true;
		Art(body);
		dog.Bark1 = Sound("Bark1"); dog.Bark2 = Sound("Bark2"); dog.Bark3 = Sound("Bark3");
		dog.Whine = Sound("Whine"); dog.Growl = Sound("Growl");
		p.Dog = Dog;
	}

	void WireAnim()
	{
		Anim.AnimatedObject = Player.AnimationBody;
		Anim.ActualArm = Player.StandardArm.transform.Find("ActualArm").gameObject;
		Anim.FlashlightArm = Player.FlashlightArm;
		Anim.OtherClaire = Player.OtherClaire;
		Anim.ChildFootsteps = Sound("ChildFootsteps");
		Anim.AdultFootsteps = Sound("AdultFootsteps");
	}

	void WireSave()
	{
		SaveData s = Save;
		s.MainData = Menu;
		s.Main = Player;
		s.Player = Claire;
		s.world = World;
		LoadPanel = Obj("M_Load", TitleMenus, false);
		LoadRows = Rows("LoadRow", LoadPanel);
		SaveRows = Rows("SaveRow", SaveMenu);
		s.LoadMenu = LoadRows;
		s.SaveMenu = SaveRows;
		s.LoadArrowUp = Label("LoadArrowUp", LoadPanel, true);
		s.LoadArrowDown = Label("LoadArrowDown", LoadPanel, true);
		s.SaveArrowUp = Label("SaveArrowUp", SaveMenu, true);
		s.SaveArrowDown = Label("SaveArrowDown", SaveMenu, true);
		// Save points 0 (the house), 1 (level 3), 2-4 (the sub-levels) and the rest in level 4.
		SavePoints = new Transform[15];
		for (int i = 0; i < SavePoints.Length; i++)
		{
			GameObject level = i == 0 ? House : i == 1 ? Levels[3] : i <= 4 ? SubLevels[i - 2] : Levels[4];
			SavePoints[i] = Obj("SavePoint" + i, level).transform;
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

	void WireMap()
	{
		Map m = Map;
		m.Location = Label("Location", MapScreen, false);
		m.ClaireGraphic = Sprite("ClaireMarker", MapScreen);
		m.ClaireCurrent = Obj("ClaireCurrent", MapScreen);
		m.Maps = Enumerable.Range(0, 9).Select(i => Obj("Map" + i, MapScreen)).ToArray();
		m.MapBGs = Enumerable.Range(0, 10).Select(i => Sprite("MapBG" + i, MapScreen)).ToArray();
		// Rooms per map, as many as Map.UpdateMap names.
		int[] rooms = { 35, 35, 53, 15 };
		GameObject[][] objects = new GameObject[4][];
		for (int i = 0; i < 4; i++) objects[i] = Enumerable.Range(0, rooms[i]).Select(r => Sprite("Room" + r, m.Maps[i], false)).ToArray();
		m.MapObjects = objects[0]; m.MapObjectsUnlocks = new int[rooms[0]];
		m.MapObjects2 = objects[1]; m.MapObjectsUnlocks2 = new int[rooms[1]];
		m.MapObjects3 = objects[2]; m.MapObjectsUnlocks3 = new int[rooms[2]];
		m.MapObjects4 = objects[3]; m.MapObjectsUnlocks4 = new int[rooms[3]];
	}

	void WireNotes()
	{
		Notes n = Notes;
		n.NoteObject = Obj("NoteObject", NoteScreen);
		n.NoteBackground = Sprite("NoteBackground", NoteScreen);
		n.ArrowUp = Text("NoteArrowUp", NoteScreen).gameObject;
		n.ArrowDown = Text("NoteArrowDown", NoteScreen).gameObject;
		n.TitleText = Text("TitleText", NoteSubscreen);
		n.NoteText = Text("NoteText", NoteSubscreen);
		n.Titles = Enumerable.Range(1, 18).Select(i => "Note " + i).ToList();
		n.NotesList = new int[18];
		NoteRows = Enumerable.Range(0, 8).Select(i => Text("NoteRow" + i, NoteScreen).gameObject).ToArray();
		foreach (GameObject row in NoteRows) row.AddComponent<BoxCollider>();
		n.NoteObjects = NoteRows;
	}

	void WireCutscene()
	{
		Cutscene c = Cutscene;
		c.Claire = Claire;
		c.map = Menu;
		c.MainCamera = MainCamera;
		c.DialogueHUD = DialogueHUD = Sprite("DialogueHUD", Hud, false);
		c.DialogueText = Text("DialogueText", Hud);
		c.animateString = Text("AnimatedText", Hud);
		c.Dialogue = Text("Dialogue", Hud);
		c.UnderText = Text("UnderText", Hud);
		c.TutorialText = Text("TutorialText", Hud);
		c.DialogueObject = DialogueObject = Obj("DialogueChoices", Hud, false);
		c.DialogueOption1 = Label("DialogueOption1", DialogueObject, true);
		c.DialogueOption2 = Label("DialogueOption2", DialogueObject, true);
		c.DialogueOption3 = Label("DialogueOption3", DialogueObject, true);
		Player.DialogueText = c.DialogueText;
		Player.Option1 = Text("Option1", DialogueObject);
		Player.Option2 = Text("Option2", DialogueObject);
		Player.Option3 = Text("Option3", DialogueObject);
		c.Blackscreen = Blackscreen = Sprite("Blackscreen", MainCamera, false);
		// The bedroom of the new game's opening scene.
		c.ClaireInBed = ClaireInBed = Sprite("ClaireInBed", House);
		c.ClaireBedroomDoor = BedroomDoor = Obj("BedroomDoor", House);
		c.FirstLight = FirstLight = Obj("FirstLight", House);
		FirstLight.AddComponent<Light>();
		c.ClaireRoomShadow = RoomShadow = Source("RoomShadow", House, false).gameObject;
		c.GummieBearTrack = DreamTrack = Source("DreamTrack", House, false).gameObject;
		DreamTrack.AddComponent<AudioFadeOut>();
		c.StartCricket = Crickets = Source("Crickets", House, false).gameObject;
		Crickets.AddComponent<AudioFadeOut>().enabled = false;
		foreach (string s in new[] { "SaveSound", "SFXLightPop", "DoorMovementAudio", "DoorBumpAudio", "ClosetLastHit", "DoorLockedAudio", "DoorCreakAudio", "DoorKnockAudio", "DoorOpenAudio", "BedAudio" })
			typeof(Cutscene).GetField(s).SetValue(c, Sound(s));
	}

	void WirePanic()
	{
		PanicArea a = Panic;
		a.SpawnAudio = true;
		a.AudioManager = AudioPlayer;
		a.Aud1 = Sound("Panic1"); a.Aud2 = Sound("Panic2"); a.Aud3 = Sound("Panic3");
		a.Aud4 = Sound("Panic4"); a.Aud5 = Sound("Panic5"); a.Aud6 = Sound("Panic6");
		a.PanicShadow1 = Sprite("PanicShadow1", MainCamera);
		a.PanicShadow2 = Sprite("PanicShadow2", MainCamera);
		a.PanicShadow3 = Sprite("PanicShadow3", MainCamera);
		a.PanicShadow4 = Sprite("PanicShadow4", MainCamera);
		a.BlackScreen = Sprite("PanicBlackScreen", MainCamera, false);
		a.Static = Sprite("Static", MainCamera);
	}

	void WireAudio()
	{
		AudioManager a = Audio;
		a.Claire = Claire;
		a.Level = AudioManager.level.MainMenu;
		a.MusicSpeed = 1;
		a.Music = Source("Music", AudioPlayer, false);
		a.Ambience = Source("Ambience", AudioPlayer, false);
		a.Tension = Source("Tension", AudioPlayer);
		a.MainMenuPlayer = Source("MenuMusic", AudioPlayer);
		a.Sprint = Source("Sprint", AudioPlayer);
		a.Glitch = Source("Glitch", AudioPlayer);
		a.Glitch2 = Source("Glitch2", AudioPlayer);
		for (int i = 1; i <= 10; i++) typeof(AudioManager).GetField("Amb" + i).SetValue(a, Sound("Amb" + i));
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
		m.SFXOn = Sound("SFXOn");
		m.SFXOff = Sound("SFXOff");
		m.SFXLoad = Sound("SFXLoad");
		m.mainMenuObject = Title;
		Player.MainMenuScreen = TitleScreen;
		Player.MainMenuMenus = TitleMenus;
		m.Frame = Sprite("Frame", TitleScreen);
		m.DescriptionText = Text("DescriptionText", TitleScreen);
		m.ControllerText = Text("ControllerText", TitleScreen);
		m.CheckKeyText = Text("CheckKeyText", TitleMenus).gameObject;
		m.CheckKeyText.SetActive(false);
		m.M_Difficulty = DifficultyPanel = Obj("M_Difficulty", TitleMenus, false);
		m.M_Load = LoadPanel;
		m.M_Options = OptionsPanel = Obj("M_Options", TitleMenus, false);
		m.M_Controls = ControlsPanel = Obj("M_Controls", OptionsPanel, false);
		m.M_ControlsKeyboard = KeyboardPanel = Obj("M_ControlsKeyboard", ControlsPanel, false);
		m.M_ControlsController = ControllerPanel = Obj("M_ControlsController", ControlsPanel, false);
		m.M_Video = VideoPanel = Obj("M_Video", OptionsPanel, false);
		m.M_Sound = SoundPanel = Obj("M_Sound", OptionsPanel, false);
		m.M_Escape = EscapePanel = Obj("M_Escape", TitleMenus, false);
		m.AudioMenu = SoundPanel;
		Labels(m, KeyboardPanel, "keyInteract", "keyJump", "keySprint", "keyUse", "keyLight", "keyInventory", "keyMap", "keyNotes", "keySkill", "keyEscape");
		Labels(m, ControllerPanel, "controlInteract", "controlJump", "controlSprint", "controlUse", "controlLight", "controlInventory", "controlMap", "controlNotes", "controlSkill", "controlEscape");
		Labels(m, VideoPanel, "ParticleEffectObject", "WindowObject", "ResLabel", "BrightnessObject");
		Labels(m, SoundPanel, "MasterVolumeText", "MusicVolumeText", "SFXVolumeText");
		foreach (string s in new[] { "MasterLeft", "MasterRight", "MusicLeft", "MusicRight", "SFXLeft", "SFXRight" })
			typeof(MainMenu).GetField(s).SetValue(m, Sprite(s, SoundPanel));
		m.ResPopupList = Obj("ResPopupList", VideoPanel);
		m.ResPopupList.AddComponent<UIPopupList>();
		m.SliderBrightness = Slider("SliderBrightness", VideoPanel);
		m.SliderMaster = Slider("SliderMaster", SoundPanel);
		m.SliderMusic = Slider("SliderMusic", SoundPanel);
		m.SliderSFX = Slider("SliderSFX", SoundPanel);
		// One entry for the start-up size, then one per screen mode.
		m.ResolutionString = new string[Screen.resolutions.Length + 1];
		m.ResolutionList = new Vector2[Screen.resolutions.Length + 1];
	}

	// --- small builders ---

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject Sprite(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
		return go;
	}

	static TextMesh Text(string name, GameObject parent)
	{
		GameObject go = Sprite(name, parent);
		return go.AddComponent<TextMesh>();
	}

	// An NGUI label; a clickable one has the collider NGUI buttons take clicks on.
	static GameObject Label(string name, GameObject parent, bool clickable)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UILabel>();
		if (clickable) go.AddComponent<BoxCollider>();
		return go;
	}

	static void Labels(Component c, GameObject parent, params string[] fields)
	{
		foreach (string f in fields) c.GetType().GetField(f).SetValue(c, Label(f, parent, false));
	}

	// Rows 0-7 list the slots, row 8 the latest one.
	static GameObject[] Rows(string name, GameObject parent)
	{
		return Enumerable.Range(0, 9).Select(i => Label(name + i, parent, true)).ToArray();
	}

	static GameObject Slider(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UISlider>();
		return go;
	}

	static AudioSource Source(string name, GameObject parent, bool active = true)
	{
		AudioSource s = Obj(name, parent, active).AddComponent<AudioSource>();
		s.clip = new AudioClip { name = name };
		s.loop = true;
		return s;
	}

	GameObject Lamp(string name)
	{
		GameObject go = Obj(name, Claire, false);
		go.AddComponent<Light>();
		go.AddComponent<LightFlicker>().Claire = Claire;
		return go;
	}

	// A one-shot sound prefab: plays on spawn at the SFX volume and removes itself.
	GameObject Sound(string name)
	{
		GameObject go = Obj(name, Prefabs);
		go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		go.AddComponent<AudioControl>();
		go.AddComponent<DestroyAfterTime>().Timer = 1f;
		return go;
	}

	GameObject Throwable(string name)
	{
		GameObject go = Obj(name, Prefabs);
		go.AddComponent<FlareObject>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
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
