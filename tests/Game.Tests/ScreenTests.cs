/*
 * Drives the in-game side of a built title scene through its screens, notes, map, music and HUD
 * helpers by stepping the test engine and feeding keys, clicks and axes, then checks the resulting
 * component state. InGame gives each test a player already past the menu. AddRoom, AddNote and
 * AddDoor add the level pieces a test needs to the shared scene, tied to its Claire, Menu and
 * Cutscene objects. AddNote and AddDoor fill their fields while Engine.Loading is set. The sound
 * and HUD tests build bare objects instead of a scene, so only the components under test run.
 * Settings reach them through PlayerPrefs.
 */
using UnityEngine;
using Xunit;
using static TitleScene;

namespace Game.Tests
{
	/// <summary>G1-G5: the in-game screens, notes, map, music and the HUD helpers.</summary>
	public class ScreenTests : GameTest
	{
		// In game as a load puts the player there (MainMenu.LoadGame: menu off, play on, music awake).
		static TitleScene InGame()
		{
			// One frame is stepped at the title before the switch, so the switch starts from a
			// title that has already run a frame.
			TitleScene scene = TitleScene.Build();
			Engine.Step();
			scene.InGame();
			return scene;
		}

		/// <summary>
		/// Holds D and steps until Claire reaches untilX. The 600-frame cap ends the loop if she is
		/// blocked, and the test then fails on its asserts instead of hanging. The 0.1 s after
		/// release lets the room and map updates see where she stopped.
		/// </summary>
		static void WalkRight(TitleScene scene, float untilX)
		{
			Input.SetKey(KeyCode.D, true);
			for (int i = 0; i < 600 && scene.Claire.transform.position.x < untilX; i++) Engine.Step();
			Input.SetKey(KeyCode.D, false);
			Engine.Run(0.1f);
		}

		static string Text(GameObject go) { return go.GetComponent<TextMesh>().text; }
		static string Label(GameObject go) { return go.GetComponent<UILabel>().text; }
		/// <summary>
		/// The map marks rooms through the material's _TintColor, not its main colour, so the map
		/// asserts read this value.
		/// </summary>
		static Color Tint(GameObject go) { return go.renderer.material.GetColor("_TintColor"); }

		// The scene's parts for these jobs: rooms between two edge colliders, notes on the floor, a
		// door into another room; built as a loaded level has them.
		static Room AddRoom(TitleScene scene, int mapId, int roomId, float left, float right)
		{
			// The room's span is the x of its two edge objects. Map turns Claire's x into
			// RoomPosition from them. For a room from 10 to 30 with Claire at 20, RoomPosition is
			// (20 - 10) / 20 = 0.5.
			var room = new GameObject("Room" + mapId + "-" + roomId).AddComponent<Room>();
			room.Claire = scene.Claire;
			room.MapID = mapId;
			room.RoomID = roomId;
			room.LeftCollider = new GameObject("Left");
			room.LeftCollider.transform.position = new Vector3(left, 0, 0);
			room.RightCollider = new GameObject("Right");
			room.RightCollider.transform.position = new Vector3(right, 0, 0);
			return room;
		}

		/// <summary>
		/// ContainerID is the note's index into NoteStatus and Player.Notes, and the list shows it
		/// one higher: id 2 reads "Note 3". Item is the note's own object, so a pickup removes it.
		/// </summary>
		static ItemContainer AddNote(TitleScene scene, int noteId, float x)
		{
			var note = new GameObject("Note" + noteId);
			note.transform.position = new Vector3(x, 0, 0);
			note.AddComponent<MeshRenderer>();
			ItemContainer c = note.AddComponent<ItemContainer>();
			c.Note = true;
			c.itemType = ItemContainer.ItemType.Note;
			c.ContainerID = noteId;
			c.Item = note;
			c.Map = scene.Menu;
			c.ItemText = scene.Cutscene.DialogueText;
			return c;
		}

		/// <summary>
		/// Builds two linked doors 100 units apart, each the other's TeleportTo. Only the first
		/// carries the level to switch to. With x = 1, going through lands Claire at the far door's
		/// x of 101.
		/// </summary>
		static void AddDoor(TitleScene scene, float x, DoorTeleport.level level)
		{
			Engine.Loading = true;
			DoorTeleport door = null, far = null;
			for (int i = 0; i < 2; i++)
			{
				var room = new GameObject("DoorRoom" + i);
				var go = new GameObject("Door" + i);
				go.transform.parent = room.transform;
				go.transform.position = new Vector3(x + 100 * i, 0, 0);
				go.AddComponent<MeshRenderer>();
				DoorTeleport d = go.AddComponent<DoorTeleport>();
				d.Player = scene.Claire;
				d.OpenAudio = scene.Cutscene.DoorOpenAudio;
				if (i == 0) door = d; else far = d;
			}
			door.TeleportTo = far.gameObject;
			far.TeleportTo = door.gameObject;
			door.Level = level;
			Engine.Loading = false;
		}

		// --- the jobs ---

		[Fact]
		public void ScreensOpenAndCloseByTheirKeysAndButtons()
		{
			TitleScene scene = InGame();
			MainCharacter p = scene.Player;
			// Health 5 is expected to read "Fair", and the ammo and battery counts show as "x n".
			p.Health = 5;
			p.LightAmmo = 2;
			p.Batteries = 3;
			Press(KeyCode.I);
			Assert.True(p.InventoryScreen.activeSelf && p.InGameMenus.activeSelf && p.MenuOpen);
			Assert.Equal(MainCharacter.CurrentMenu.Inventory, p.currentMenu);
			Assert.Equal("Fair", p.HeartText.text);
			Assert.Equal("x 2", p.FlareText.text);
			Assert.Equal("x 3", p.BatteryText.text);
			Press(KeyCode.I);
			Assert.False(p.InventoryScreen.activeSelf || p.InGameMenus.activeSelf || p.MenuOpen);
			Assert.Equal(MainCharacter.CurrentMenu.None, p.currentMenu);

			Press(KeyCode.K);
			Assert.True(p.SkillScreen.activeSelf && p.InGameMenus.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.Skill, p.currentMenu);
			Press(KeyCode.K);
			Assert.False(p.SkillScreen.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.None, p.currentMenu);

			// Clicks are MenuIDs. As the asserts show, 40 opens the map, 42 the skills and 41 the
			// notes, and each click closes the screen it replaces.
			scene.Click(40);
			Engine.Step();
			Assert.True(p.MapScreen.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.Map, p.currentMenu);
			// With no room entered yet, the map shows its no-map text.
			Assert.Equal("无地图可用。 ", Label(scene.Map.Location));
			scene.Click(42);
			Engine.Step();
			Assert.True(p.SkillScreen.activeSelf);
			Assert.False(p.MapScreen.activeSelf);
			scene.Click(41);
			Engine.Step();
			Assert.True(p.NoteScreen.activeSelf);
			Assert.False(p.SkillScreen.activeSelf);
			Assert.Equal("没有找到说明。", Text(scene.Notes.NoteObjects[0]));

			// The first Escape only closes the open note screen. The escape screen needs a second
			// Escape when nothing is open, and a third closes it.
			Press(KeyCode.Escape);
			Assert.False(p.NoteScreen.activeSelf || p.EscapeScreen.activeSelf || p.MenuOpen);
			Press(KeyCode.Escape);
			Assert.True(p.EscapeScreen.activeSelf && p.MenuOpen);
			Assert.Equal(MainCharacter.CurrentMenu.Escape, p.currentMenu);
			Press(KeyCode.Escape);
			Assert.False(p.EscapeScreen.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.None, p.currentMenu);
			AssertNoExceptions();
		}

		[Fact]
		public void APickedUpNoteIsListedAndReadOnTheNoteScreen()
		{
			TitleScene scene = InGame();
			ItemContainer note = AddNote(scene, 2, 1);
			Engine.Step();
			Press(KeyCode.E);
			// A destroyed Unity object converts to false, so this checks that the pickup removed
			// the note.
			Assert.False(note);
			// The pickup marks index 2 both in the save's NoteStatus and in the player's own
			// Notes.
			Assert.Equal(1, scene.Save.NoteStatus[2]);
			Assert.Equal(1, scene.Player.Notes[2]);
			Assert.Equal("克莱尔：我发现了一张纸条。 ", scene.Cutscene.DialogueText.text);

			scene.Click(41);
			Engine.Step();
			Assert.Equal("Note 3", Text(scene.Notes.NoteObjects[0]));
			scene.Click(43);
			Engine.Step();
			MainCharacter p = scene.Player;
			Assert.True(p.NoteSubscreen.activeSelf);
			Assert.False(p.NoteScreen.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.NotesSubmenu, p.currentMenu);
			Assert.Equal("Note 3", scene.Notes.TitleText.text);
			Assert.StartsWith("\t我在爷爷农场附近醒来", scene.Notes.NoteText.text);

			Press(KeyCode.Escape);
			Assert.True(p.NoteScreen.activeSelf);
			Assert.False(p.NoteSubscreen.activeSelf);
			Assert.Equal(MainCharacter.CurrentMenu.Notes, p.currentMenu);
			AssertNoExceptions();
		}

		[Fact]
		public void WalkingIntoARoomMarksItOnTheMap()
		{
			TitleScene scene = InGame();
			Map map = scene.Map;
			AddRoom(scene, 1, 3, -5, 10);
			AddRoom(scene, 2, 5, 10, 30);
			// Moving this map object sets up the marker's expected x below.
			map.MapObjects2[5].transform.localPosition = new Vector3(2, 0, 1);
			Engine.Step();
			// Claire starts inside -5..10, so one step marks room 3 of map 1. Map n shows as
			// Maps[n - 1], which is why map 2 is Maps[1] and map 9 is Maps[8].
			Assert.Equal("ER，中央大厅", Label(map.Location));
			Assert.True(map.MapObjects[3].activeSelf && map.Maps[0].activeSelf);
			Assert.Equal(new Color(1, 1, 1, 1), Tint(map.MapObjects[3]));
			Assert.Equal(1, map.MapObjectsUnlocks[3]);

			WalkRight(scene, 20);
			Assert.Equal("小儿科，102室", Label(map.Location));
			Assert.True(map.MapObjects2[5].activeSelf && map.Maps[1].activeSelf && map.MapBGs[1].activeSelf);
			Assert.False(map.Maps[0].activeSelf || map.Maps[2].activeSelf || map.MapBGs[0].activeSelf);
			Assert.Equal(1, map.MapObjectsUnlocks2[5]);
			// Leaving a room keeps its unlock. Only the shown map and background change.
			Assert.Equal(1, map.MapObjectsUnlocks[3]);
			float x = scene.Claire.transform.position.x;
			// Room 2-5 runs from 10 to 30, so RoomPosition is (x - 10) / 20 for whatever x Claire
			// stopped at.
			Assert.Equal((x - 10) / 20, map.RoomPosition, 3);
			Assert.True(map.ClaireGraphic.activeSelf);
			// Marker x follows the room object's local x of 2. At RoomPosition 0.5 it is 2 + 5 - 5
			// = 2.
			Assert.Equal(2 + 5 - 10 * map.RoomPosition, map.ClaireGraphic.transform.position.x, 3);
			Assert.Equal(0.9f, map.ClaireGraphic.transform.position.z, 3);

			// A floor with no map: every map hidden, the marker off.
			AddRoom(scene, -3, 0, 30, 60);
			WalkRight(scene, 35);
			Assert.Equal("医院，第7楼。\n无地图可用。 ", Label(map.Location));
			Assert.False(map.Maps[1].activeSelf || map.ClaireGraphic.activeSelf);

			// The last map, 9.
			AddRoom(scene, 9, 0, 60, 90);
			WalkRight(scene, 65);
			Assert.True(map.Maps[8].activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void LoadsAndDoorsPickTheLevelsMusicReverbAndPanicArea()
		{
			TitleScene scene = InGame();
			AudioManager a = scene.Audio;
			scene.Save.SavePointID = 1;
			// SavePointID 1 selects Hospital0, and LoadMusic sets the track, reverb preset and
			// panic area from it.
			scene.Save.LoadMusic();
			Engine.Step();
			Assert.Equal(AudioManager.level.Hospital0, a.Level);
			Assert.Same(a.SafeLibrary, a.Music.clip);
			Assert.True(a.Music.isPlaying);
			Assert.Equal(0.16f, a.Music.volume, 3);
			Assert.Equal(AudioReverbPreset.Hallway, scene.Claire.GetComponent<AudioReverbZone>().reverbPreset);
			Assert.Equal(0, scene.Panic.Area);

			AddDoor(scene, 1, DoorTeleport.level.Hospital1);
			Engine.Run(1f);
			Press(KeyCode.E);
			// 0.4 s after E is enough for the door to move Claire and for the audio to switch to
			// the door's level.
			Engine.Run(0.4f);
			Assert.Equal(AudioManager.level.Hospital1, a.Level);
			Assert.Same(a.hospital1, a.Music.clip);
			// Music.time under 0.5 shows the new track started from its beginning rather than
			// carrying on.
			Assert.True(a.Music.isPlaying && a.Music.time < 0.5f);
			Assert.Equal(AudioReverbPreset.Concerthall, scene.Claire.GetComponent<AudioReverbZone>().reverbPreset);
			Assert.Equal(3, scene.Panic.Area);
			Assert.Equal(101f, scene.Claire.transform.position.x, 3);
			AssertNoExceptions();
		}

		[Fact]
		public void SoundScriptsSetVolumeAndPitchFromTheSettings()
		{
			// The settings are written before the sound objects are created, so each component
			// reads them when it first runs.
			PlayerPrefs.SetFloat("MasterVolume", 0.5f);
			PlayerPrefs.SetFloat("MusicVolume", 0.8f);
			PlayerPrefs.SetFloat("SFXVolume", 0.4f);
			Engine.Loading = true;
			var claire = new GameObject("Claire");
			claire.tag = "Player";
			AudioSource sfx = Source<AudioControl>("Sfx", 0.5f), sound = Source<VolumeControl>("Sound", 0.5f), music = Source<VolumeControl>("Music", 0.5f);
			music.GetComponent<VolumeControl>().Music = true;
			AudioSource fade = Source<AudioFadeOut>("Fade", 1f), zone = Source<PitchZone>("Zone", 1f), random = Source<RandomPitch>("Random", 1f);
			AudioFadeOut fadeOut = fade.GetComponent<AudioFadeOut>();
			fadeOut.FadeSpeed = 0.1f; fadeOut.PitchChange = true; fadeOut.PitchSpeed = -0.2f; fadeOut.PitchMin = 0.5f;
			zone.transform.position = new Vector3(20, 0, 0);
			zone.GetComponent<PitchZone>().MaxVolDistance = 10;
			zone.GetComponent<PitchZone>().IncreaseRight = true;
			AudioSource shrink = Source<PitchZone>("Shrink", 1f);
			shrink.transform.position = new Vector3(20, 0, 0);
			shrink.GetComponent<PitchZone>().MaxVolDistance = 10;
			random.GetComponent<RandomPitch>().PitchMin = 1; random.GetComponent<RandomPitch>().PitchMax = 2;
			var spawner = new GameObject("Spawner").AddComponent<RandomSound>();
			GameObject[] sounds = { new GameObject("S1"), new GameObject("S2"), new GameObject("S3") };
			spawner.Random1 = sounds[0]; spawner.Random2 = sounds[1]; spawner.Random3 = sounds[2];
			Engine.Loading = false;

			// Checked before any step and again after one, so AudioControl has set the volume
			// without waiting and keeps it.
			Assert.Equal(0.2f, sfx.volume, 3);
			Engine.Step(0.5f);
			Assert.Equal(0.2f, sfx.volume, 3);
			// VolumeControl multiplies the source volume by the master and the SFX or music
			// setting: 0.5 * 0.5 * 0.4 = 0.1 for the sound and 0.5 * 0.5 * 0.8 = 0.2 for the
			// music.
			Assert.Equal(0.1f, sound.volume, 3);
			Assert.Equal(0.2f, music.volume, 3);
			Assert.Equal(0.4f, fade.volume, 3);
			// PitchSpeed -0.2 over the 0.5 s step takes pitch from 1 to 0.9.
			Assert.Equal(0.9f, fade.pitch, 3);
			Assert.InRange(random.pitch, 0.9f, 1f);
			// The spawner turns itself off once it has placed a clone of the one sound it chose.
			Assert.False(spawner.enabled);
			Assert.Contains(spawner.ChosenSpawn, sounds);
			Assert.NotNull(GameObject.Find(spawner.ChosenSpawn.name + "(Clone)"));

			// The zone wakes within 3 units, then only lets the sound grow as Claire walks on; the
			// other way round it only lets it fade.
			Assert.Equal(0f, zone.volume);
			claire.transform.position = new Vector3(18, 0, 0);
			Engine.Step();
			// At 18 Claire is 2 units from the zone at 20, so the zone takes 2 / MaxVolDistance 10
			// = 0.2. That is scaled by SFX 0.4 and master 0.5.
			Assert.Equal(0.2f * 0.4f * 0.5f, zone.volume, 3);
			Assert.Equal(0.97f, zone.pitch, 3);
			claire.transform.position = new Vector3(25, 0, 0);
			Engine.Step();
			// At 25 the distance is 5, giving 0.5 of full volume.
			Assert.Equal(0.5f * 0.4f * 0.5f, zone.volume, 3);
			claire.transform.position = new Vector3(21, 0, 0);
			Engine.Step();
			// Walking back to 21 would give 0.1, but IncreaseRight keeps the louder 0.5. The
			// Shrink zone, without IncreaseRight, drops to 0.1 at the same spot.
			Assert.Equal(0.5f * 0.4f * 0.5f, zone.volume, 3);
			Assert.Equal(1f, zone.pitch, 3);
			Assert.Equal(0.1f * 0.4f * 0.5f, shrink.volume, 3);

			Engine.Run(4f, 0.5f);
			Assert.Equal(0f, fade.volume, 3);
			// After 4 s the fade has reached zero volume, and pitch sits at PitchMin 0.5 or one
			// step of overshoot below it.
			Assert.InRange(fade.pitch, 0.45f, 0.5f);
			Time.timeScale = 0.5f;
			Engine.Step();
			// VolumeControl ties pitch to Time.timeScale.
			Assert.Equal(0.5f, sound.pitch, 3);
			AssertNoExceptions();
		}

		static AudioSource Source<T>(string name, float volume) where T : Component
		{
			// The AudioSource is added and given its volume before T, so T finds both when it is
			// created.
			AudioSource s = new GameObject(name).AddComponent<AudioSource>();
			s.volume = volume;
			s.gameObject.AddComponent<T>();
			return s;
		}

		[Fact]
		public void HudHelpersCountFramesBeatTheHeartAndReadTheStick()
		{
			Engine.Loading = true;
			var counter = new GameObject("FPS").AddComponent<FPSCounter>();
			counter.FramesText = counter.gameObject.AddComponent<TextMesh>();
			counter.updateRate = 1;
			var hud = new GameObject("HUDFPS").AddComponent<HUDFPS>();
			var claire = new GameObject("Claire");
			claire.SetActive(false);
			claire.AddComponent<MainCharacter>().Health = 10;
			var heart = new GameObject("Heart").AddComponent<Heartbeat>();
			heart.Heart1 = true;
			heart.Claire = claire;
			heart.HeartbeatRatio = 1;
			var pad = new GameObject("Pad").AddComponent<JoystickController>();
			Engine.Loading = false;

			// One beat a second: the heart is big only in the last tenth of it.
			const float frame = 1 / 16f;
			Engine.Step(frame);
			// Health 10 with HeartbeatRatio 1 gives one beat per second. The heart enlarges only
			// once the first 0.9 s of it have passed.
			Assert.Equal(0.9f, heart.FirstBeat, 3);
			Engine.Run(15 * frame, frame);
			Assert.Equal(Vector3.one, heart.transform.localScale);
			Engine.Step(frame);
			Assert.Equal(new Vector3(1.15f, 1, 1.15f), heart.transform.localScale);
			// With updateRate 1, both counters report the sixteen frames of that one second.
			Assert.Equal("16", counter.FramesText.text);
			Assert.Equal("16.00 FPS", hud.FPSString);

			Input.SetAxis("Vertical", -0.8f);
			Input.SetButton("操纵杆按钮3 ", true);
			Engine.Step();
			Input.SetAxis("Vertical", 0.1f);
			Input.SetButton("操纵杆按钮3 ", false);
			Engine.Step();
			Assert.Equal("Y轴 ", pad.currentAxis);
			// After the stick drops back to 0.1, the pad still holds the stronger -0.8 and the
			// axis and button it last saw.
			Assert.Equal(-0.8f, pad.axisInput);
			Assert.Equal("操纵杆按钮3 ", pad.currentButton);
			AssertNoExceptions();
		}

		// --- the rules ---

		[Fact]
		public void AKeyClosesTheOpenScreenButOpenIdAlwaysOpens()
		{
			TitleScene scene = InGame();
			MainCharacter p = scene.Player;
			// M and the map click open the map with OpenID 0.
			Press(KeyCode.M);
			scene.Click(40);
			Engine.Step();
			Assert.True(p.MapScreen.activeSelf);
			Assert.Equal(0, p.OpenID);
			Press(KeyCode.I);
			Assert.True(p.InventoryScreen.activeSelf);
			Assert.False(p.MapScreen.activeSelf);
			scene.Click(39);
			Engine.Step();
			Assert.True(p.InventoryScreen.activeSelf);
			Press(KeyCode.I);
			Assert.False(p.InventoryScreen.activeSelf || p.InGameMenus.activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void TheNoteListFollowsNoteStatusOrderAndScrollsByEights()
		{
			TitleScene scene = InGame();
			// Both notes lie at x 0, so one E picks up both. The pickup order does not decide the
			// list order.
			AddNote(scene, 7, 0);
			AddNote(scene, 2, 0);
			Engine.Step();
			Press(KeyCode.E);
			scene.Click(41);
			Engine.Step();
			Notes notes = scene.Notes;
			// Rows follow NoteStatus index order, so index 2 comes before index 7 and is shown as
			// "Note 3".
			Assert.Equal("Note 3", Text(notes.NoteObjects[0]));
			Assert.Equal("Note 8", Text(notes.NoteObjects[1]));
			Assert.False(notes.NoteObjects[2].activeInHierarchy);
			Assert.False(notes.ArrowDown.activeSelf);

			// Unlocking indices 9 to 16 makes ten notes, more than the eight rows, so both arrows
			// show.
			for (int i = 9; i < 17; i++) scene.Save.NoteStatus[i] = 1;
			Engine.Run(0.1f);
			Assert.Equal(10, notes.notesUnlocked);
			Assert.True(notes.ArrowUp.activeSelf && notes.ArrowDown.activeSelf);
			for (int i = 0; i < 3; i++) scene.Click(52);
			// Three scroll clicks stop at 2. With ten notes and eight rows, that offset makes the
			// first row the third note, index 9, shown as "Note 10".
			Assert.Equal(2, notes.MenuInt);
			Engine.Step();
			Assert.Equal("Note 10", Text(notes.NoteObjects[0]));
			scene.Click(51);
			scene.Click(50);
			Engine.Step();
			Assert.Equal("Note 16", notes.TitleText.text);
			Assert.Equal("冰箱爆裂yo", notes.NoteText.text);
			AssertNoExceptions();
		}

		[Fact]
		public void FoundRoomsComeBackAfterASaveAndLoad()
		{
			TitleScene scene = InGame();
			AddRoom(scene, 2, 5, -5, 5);
			Engine.Step();
			// A save point starts the SaveGame scene; choice 1 saves into slot 1.
			scene.Save.SavePointID = 0;
			scene.Cutscene.cutsceneNumber = Cutscene.CutsceneNumber.SaveGame;
			scene.Cutscene.DialogueNumber = 1;
			scene.Cutscene.CutsceneRunning = true;
			Engine.Step();
			Press(KeyCode.Alpha1);
			// The save key is slot, "MapUnlock", map number, then room number, so map 2 room 5 in
			// slot 1 is 1MapUnlock25 and map 1 room 25 is 1MapUnlock125.
			Assert.Equal(1, PlayerPrefs.GetInt("1MapUnlock25"));
			Assert.Equal(0, PlayerPrefs.GetInt("1MapUnlock125"));

			Engine.Reset();
			scene = TitleScene.Build();
			Engine.Step();
			Map map = scene.Map;
			Assert.Equal(0, map.MapObjectsUnlocks2[5]);
			// Click 2 opens the load panel, and 74 loads slot 1.
			scene.Click(2);
			Engine.Step();
			scene.Click(74);
			Engine.Run(2f);
			Assert.Equal(1, map.MapObjectsUnlocks2[5]);
			Assert.True(map.MapObjects2[5].activeSelf);
			// A room restored from a save is tinted green at 0.7 alpha, not the white of a room
			// just walked into.
			Assert.Equal(new Color(0, 1, 0, 0.7f), Tint(map.MapObjects2[5]));
			// Room 25 of the first map was never entered.
			Assert.Equal(0, map.MapObjectsUnlocks[25]);
			Assert.False(map.MapObjects[25].activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void EachLevelHasItsOwnMusicAndSilenceStopsIt()
		{
			TitleScene scene = InGame();
			AudioManager a = scene.Audio;
			AudioReverbZone reverb = scene.Claire.GetComponent<AudioReverbZone>();
			scene.Save.SavePointID = 0;
			scene.Save.LoadMusic();
			Engine.Run(0.1f);
			// Save point 0 is the house, which has no music clip at all.
			Assert.Equal(AudioManager.level.House, a.Level);
			Assert.Null(a.Music.clip);
			Assert.False(a.Music.isPlaying);
			Assert.Equal(AudioReverbPreset.CarpettedHallway, reverb.reverbPreset);
			Assert.Equal(2, scene.Panic.Area);

			scene.Save.SavePointID = 2;
			scene.Save.LoadMusic();
			Engine.Run(0.1f);
			Assert.Same(a.hospital1, a.Music.clip);
			Assert.True(a.Music.isPlaying);
			// Setting Level to Silent stops and disables the music source on the next step.
			a.Level = AudioManager.level.Silent;
			Engine.Step();
			Assert.False(a.Music.isPlaying || a.Music.enabled);
			Assert.Equal(AudioReverbPreset.Cave, reverb.reverbPreset);

			// The elevator's ChangeMusic: the school's ambience and its random sounds.
			a.ChangeMusicID = 1;
			// ChangeMusicID 1 leads to the school, where the music source is on but at volume 0
			// and the ambience carries the sound.
			a.ChangeMusic();
			Engine.Step();
			Assert.Equal(AudioManager.level.School, a.Level);
			Assert.True(a.Music.enabled);
			Assert.Equal(0f, a.Music.volume);
			Assert.Equal(0.25f, a.Ambience.volume, 3);
			Assert.Equal(AudioReverbPreset.Hallway, reverb.reverbPreset);
			Assert.Equal(1, scene.Panic.Area);
			// Up to 16 s of 0.1 s steps are allowed for the first random ambience to spawn. After
			// it spawns, the timer is reset somewhere between 17 and 37 s.
			for (int i = 0; i < 160 && !a.SpawnedAmbience; i++) Engine.Step(0.1f);
			Assert.Same(a.transform, a.SpawnedAmbience.transform.parent);
			Assert.StartsWith("Amb", a.SpawnedAmbience.name);
			Assert.InRange(a.AmbienceTimer, 17f, 37f);
			AssertNoExceptions();
		}

		[Fact]
		public void MusicAndMenuVolumesFollowTheSettings()
		{
			TitleScene scene = TitleScene.Build();
			Engine.Step();
			PlayerPrefs.SetFloat("MasterVolume", 0.5f);
			PlayerPrefs.SetFloat("MusicVolume", 0.5f);
			PlayerPrefs.SetFloat("SFXVolume", 0.5f);
			Engine.Step();
			// The listener volume follows the master setting alone.
			Assert.Equal(0.5f, AudioListener.volume);

			// In game the menu track keeps the title's level until a load or a door sets one.
			scene.MainMenu.LoadGame();
			Engine.Step();
			AudioManager a = scene.Audio;
			// The menu player is master * music * 0.25: 0.5 * 0.5 * 0.25 = 0.0625.
			Assert.Equal(0.0625f, a.MainMenuPlayer.volume, 4);
			scene.Save.SavePointID = 1;
			scene.Save.LoadMusic();
			Engine.Step();
			// NormalVolume is master * music = 0.25. Hospital0's track level of 0.16 scaled by it
			// gives 0.04.
			Assert.Equal(0.04f, a.Music.volume, 4);
			Assert.Equal(0.25f, a.NormalVolume, 4);
			AssertNoExceptions();
		}
	}
}
