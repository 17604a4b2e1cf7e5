/*
 * Drives a freshly built TitleScene through simulated frames and checks the world's scripts:
 * cutscenes, dialogue choices, doors, the elevator, machines and proximity triggers. Each test
 * first builds the scene with InGame or ToInBedChoice. It adds bare level objects inside
 * Engine.LoadScene, then starts behaviour either by setting cutscene fields (Play) or by placing
 * Claire and pressing keys. Engine.Run and Engine.Step advance time, and the test asserts on the
 * cutscene, player, save data and spawned clones. The helpers that read scene (C, Text, Place,
 * Doors, BuildElevator) only work after the scene has been built.
 */
using System;
using UnityEngine;
using Xunit;
using static TitleScene;

namespace Game.Tests
{
	/// <summary>
	/// Tests are grouped under the W1 to W6 headings; the only per-test state is the scene field,
	/// which every test rebuilds at its start.
	/// </summary>
	public class WorldTests : GameTest
	{
		/// <summary>
		/// Assigned only in ToInBedChoice, so every helper below that dereferences it depends on
		/// that call having run first.
		/// </summary>
		TitleScene scene;
		/// <summary>
		/// Re-reads scene.Cutscene on every access instead of caching it, so it always follows the
		/// scene's current cutscene object.
		/// </summary>
		Cutscene C { get { return scene.Cutscene; } }
		/// <summary>
		/// Expected strings are compared exactly, including trailing spaces; an empty string means
		/// the dialogue has been cleared.
		/// </summary>
		string Text { get { return scene.Cutscene.DialogueText.text; } }

		// A new game up to InBed's choice: difficulty 5, then its lines on Space.
		void ToInBedChoice()
		{
			// Always a new scene, so no state carries over between tests.
			scene = TitleScene.Build();
			scene.ToInBedChoice(5);
			// The extra frame lets the choice state settle; the InBed test expects DialogueNumber
			// 16 and the menu open right after this.
			Engine.Step();
		}

		// In game as a user gets there: choice 3 gets Claire out of bed; the fade-in ends.
		void InGame()
		{
			ToInBedChoice();
			// Choice 3 is the one that closes the menu, empties the bed and frees movement, as the
			// InBed choice test checks.
			Press(KeyCode.Alpha3);
			// Two seconds of frames covers the fade-in before a test starts pressing keys.
			Engine.Run(2f);
		}

		/// <summary>
		/// Sets y and z to 0 as well as x, so this also undoes the z of 1.5 that a door or elevator
		/// arrival gives Claire.
		/// </summary>
		void Place(float x) { scene.Claire.transform.position = new Vector3(x, 0, 0); }

		// What a scene's trigger does to start a cutscene.
		void Play(Cutscene.CutsceneNumber number, int step)
		{
			// Only writes fields; nothing runs until the engine steps, and the cutscene starts
			// from the given DialogueNumber.
			C.cutsceneNumber = number;
			C.DialogueNumber = step;
			C.CutsceneRunning = true;
		}

		/// <summary>
		/// Parents the object before setting its position, so x is always a world coordinate
		/// whatever the parent's position; components are added in the order given.
		/// </summary>
		static GameObject Obj(string name, float x = 0, GameObject parent = null, params Type[] parts)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.position = new Vector3(x, 0, 0);
			foreach (Type t in parts) go.AddComponent(t);
			return go;
		}
		/// <summary>
		/// Returns the added component, not the GameObject, so callers can configure the script
		/// directly.
		/// </summary>
		static T Obj<T>(string name, float x = 0) where T : Component { return Obj(name, x).AddComponent<T>(); }
		/// <summary>
		/// Starts inactive; tests use these for objects that a script must switch on, and then
		/// assert activeSelf becomes true.
		/// </summary>
		static GameObject Off(string name, float x = 0) { GameObject go = Obj(name, x); go.SetActive(false); return go; }
		/// <summary>
		/// Unity names instantiated copies with a "(Clone)" suffix and GameObject.Find only sees
		/// active objects, so this is true while an active copy of the named object exists.
		/// </summary>
		static bool Spawned(string name) { return GameObject.Find(name + "(Clone)") != null; }

		// Two rooms of the house, a door in each leading to the other (door 0 at x 0, door 1 at x 50);
		// room 1 waits off until entered.
		DoorTeleport[] Doors()
		{
			var doors = new DoorTeleport[2];
			Engine.LoadScene(() =>
			{
				for (int i = 0; i < 2; i++)
				{
					// Each door sits under its own RoomN below scene.House, at x 0 or 50, and gets
					// a renderer so the door's texture can change; door IDs are 3 and 4, which is
					// why the door test reads Save.DoorStatus[3].
					doors[i] = Obj("Door" + i, 50 * i, Obj("Room" + i, 0, scene.House), typeof(MeshRenderer), typeof(DoorTeleport)).GetComponent<DoorTeleport>();
					doors[i].Player = scene.Claire;
					doors[i].DoorID = 3 + i;
					// Every sound is a separate named object so that Spawned can detect which of
					// them a door instantiated.
					doors[i].OpenAudio = Obj("OpenSound", 0, null, typeof(AudioSource));
					doors[i].LockedAudio = Obj("LockedSound", 0, null, typeof(AudioSource));
					// Kept off because the lockpick test expects the loop to switch on only while
					// picking.
					doors[i].LockpickLoop = Off("LockpickLoop" + i);
					doors[i].LockpickSuccess = Obj("PickedSound", 0, null, typeof(AudioSource));
					doors[i].LockpickFailed = Obj("PickFailedSound", 0, null, typeof(AudioSource));
				}
				// Each door's target is the other door; a trip lands Claire at the target door's x
				// (50 or 0) with z 1.5.
				doors[0].TeleportTo = doors[1].gameObject;
				doors[1].TeleportTo = doors[0].gameObject;
				// Room 1 starts inactive; using door 0 must switch it on and then switch room 0
				// off.
				doors[1].transform.parent.gameObject.SetActive(false);
			});
			return doors;
		}

		// The hospital elevator: switch at x 100, exits for floors 1-3 at x 200, 300 and 100.
		Elevator BuildElevator()
		{
			Elevator e = null;
			Engine.LoadScene(() =>
			{
				// The elevator and its switch sit at x 100, and Place(100) below puts Claire on
				// them so that E opens the floor menu.
				e = Obj<Elevator>("Elevator", 100);
				e.Claire = scene.Claire;
				e.Dog = scene.Dog;
				e.ElevatorSwitch = Obj("ElevatorSwitch", 100);
				e.ElevatorDoor = Obj("ElevatorDoor", 101);
				// Exit objects decide where a ride ends: floor 1 at x 200, floor 2 at x 300; floor
				// 3 shares x 100 with the switch.
				e.DoorExit1 = Obj("Exit1", 200);
				e.DoorExit2 = Obj("Exit2", 300);
				e.DoorExit3 = Obj("Exit3", 100);
				// The elevator writes the arrived floor's number here, "2" or "1" in the elevator
				// tests.
				e.ElevatorText = Obj<TextMesh>("ElevatorText");
				// Off until a ride with WaterRising set switches it on part way down.
				e.RisingWater = Off("RisingWater");
				// Links the cutscene to this elevator so that the Elevator cutscene's menu can
				// drive it.
				C.elevator = e.gameObject;
			});
			Place(100);
			return e;
		}

		// --- W1 cutscenes ---

		[Fact]
		public void BasementSceneRunsOnItsTimerThenHandsOverToTheHospital()
		{
			InGame();
			Engine.LoadScene(() =>
			{
				// Both basement objects start off; the scene must turn them on and later turn the
				// shadow off again.
				C.BasementDrag = Off("BasementDrag");
				C.BasementShadow = Off("BasementShadow");
				C.ClaireHospitalChair = Obj("HospitalChair", 0, null, typeof(MeshRenderer));
			});
			CameraShake camera = scene.MainCamera.GetComponent<CameraShake>();
			Play(Cutscene.CutsceneNumber.Basement, 0);
			// Three frames of typing show only the speaker prefix; the next single frame adds the
			// next word, so the text grows at a fixed pace per frame.
			Engine.Run(3 / 60f);
			Assert.Equal("妈妈：", C.animateString.text);
			Engine.Step();
			Assert.Equal("妈妈：克莱尔", C.animateString.text);
			Engine.Run(1f);
			Assert.Equal("妈妈：克莱尔，亲爱的。一切都不会有事的。", C.animateString.text);
			// One second later the whole line is typed out, the drag and shadow are on, Claire is
			// frozen and the screen is fully faded.
			Assert.True(C.BasementDrag.activeSelf && C.BasementShadow.activeSelf);
			Assert.False(scene.Player.CanMove);
			Assert.Equal(1f, camera.FadeAmount);
			Engine.Run(2.5f);
			Assert.Equal(3, C.DialogueNumber);
			Assert.False(C.BasementShadow.activeSelf);
			Assert.Equal(0f, camera.FadeAmount);

			// Two more seconds hand over to Hospital_Awake: Levels[3] comes on, the House goes off
			// and the dialogue HUD shows.
			Engine.Run(2f);
			Assert.Equal(Cutscene.CutsceneNumber.Hospital_Awake, C.cutsceneNumber);
			Assert.True(scene.Levels[3].activeSelf);
			Assert.False(scene.House.activeSelf);
			Assert.Equal("克莱尔：......", Text);
			Assert.True(scene.DialogueHUD.activeSelf);
			Engine.Run(4f);
			Assert.Equal(0, C.DialogueNumber);
			for (int i = 0; i < 11; i++) Press(KeyCode.Space);
			Assert.Equal("克莱尔：我很快回来。我去买点咖啡。", Text);
			Assert.Equal(AudioManager.level.Hospital0, scene.Audio.Level);
			Assert.True(scene.Player.CanMove);
			Assert.Equal(MainCharacter.GraphicType.Hoodie, scene.Player.graphicType);
			// The press on the last line ends the scene, clears the text and stores 1 in the save
			// slot indexed by the scene's enum value.
			Press(KeyCode.Space);
			Assert.False(C.CutsceneRunning);
			Assert.Equal("", Text);
			Assert.Equal(1, scene.Save.Cutscenes[(int)Cutscene.CutsceneNumber.Hospital_Awake]);

			// Placed on Claire so that it fires on the next frame; it shows its hint, switches
			// itself off, and its text is cleared within 3.1 seconds.
			var hint = Obj<TutorialTrigger>("JumpHint");
			hint.transform.position = scene.Claire.transform.position;
			hint.Claire = scene.Claire;
			hint.TutorialID = 1;
			Engine.Step();
			Assert.Equal("按空格键跳跃。", C.TutorialText.text);
			Assert.False(hint.gameObject.activeSelf);
			Engine.Run(3.1f);
			Assert.Equal("", C.TutorialText.text);
			AssertNoExceptions();
		}

		[Fact]
		public void AdvanceKeysMoveOnlyUntimedScenesAndTimedOnesRunByThemselves()
		{
			InGame();
			// Stairwell has no timer, so one mouse click advances it to its last line and ends it,
			// and Claire can move again.
			Play(Cutscene.CutsceneNumber.Stairwell, 0);
			Engine.Step();
			Assert.False(scene.Player.CanMove);
			Press(KeyCode.Mouse0);
			Assert.Equal("克莱尔：我现在该怎么办? ", Text);
			Assert.True(scene.Player.CanMove);
			Assert.False(C.CutsceneRunning);

			// Ethan's locked door starts his timed scene, which shuts the door.
			DoorTeleport door = Doors()[0];
			// With WantItemID 99 the key is never in the inventory, so E on the locked door starts
			// cutscene 2 instead of opening the door.
			door.Locked = door.StartCutscene = true;
			door.CutsceneID = 2;
			door.WantItemID = 99;
			C.EthanDoorObject = Off("EthanBehindTheDoor");
			C.EthanDoorObject.transform.parent = door.transform;
			Place(1);
			Press(KeyCode.E);
			Assert.Equal("克莱尔：伊桑，让我进去！！", Text);
			// The door blocks itself, is disabled and unlocked once the timed scene starts.
			Assert.True(C.Timed && door.Blocked);
			Assert.False(door.enabled || door.Locked);
			Press(KeyCode.Space);
			Press(KeyCode.Mouse0);
			Engine.Run(2.8f);
			Assert.Equal(0, C.DialogueNumber);
			Engine.Run(0.2f);
			Assert.Equal("克莱尔：伊桑，醒醒！", Text);
			// Ethan's object comes on about 3.5 seconds into the next stretch, and the scene ends
			// 3.5 seconds after that.
			Engine.Run(3.5f);
			Assert.True(C.EthanDoorObject.activeSelf);
			Engine.Run(3.5f);
			Assert.False(C.CutsceneRunning);
			// Claire is still at x 1 because the disabled door never sent her through.
			Assert.Equal(new Vector3(1, 0, 0), scene.Claire.transform.position);
			AssertNoExceptions();
		}

		[Fact]
		public void FlashlightPickupStartsItsSceneWithTheDogsBarksAndItsSaveFlag()
		{
			InGame();
			scene.Dog.SetActive(true);
			C.ShadowBlockage = Obj("ShadowBlockage");
			// Three hospital map entries, all marked 1; the scene must switch off at least entry 2
			// and the shadow blockage.
			scene.Map.Hospital = new[] { Obj("Blocked0"), Obj("Blocked1"), Obj("Blocked2") };
			scene.Map.HospitalInt = new[] { 1, 1, 1 };
			Obj<PickupSpecial>("Flashlight", 20);
			Place(20);
			Press(KeyCode.E);
			Assert.Equal(Cutscene.CutsceneNumber.Hospital_Flashlight, C.cutsceneNumber);
			Assert.False(scene.Player.CanMove);
			var heard = new System.Collections.Generic.List<string>();
			for (int i = 0; i < 1200 && C.DialogueNumber < 6; i++) Listen(heard);
			Assert.True(scene.Player.HasFlashlight && scene.Player.FlashlightOn);
			Assert.Equal(MainCharacter.CurrentLight.Flashlight, scene.Player.currentLight);
			Assert.False(C.ShadowBlockage.activeSelf || scene.Map.Hospital[2].activeSelf);
			// Same cap, now waiting until the cutscene stops running.
			for (int i = 0; i < 1200 && C.CutsceneRunning; i++) Listen(heard);
			// Order is first-seen order, so the barks must spawn in exactly this sequence.
			Assert.Equal(new[] { "Bark1", "Whine", "Bark2" }, heard);
			Assert.Equal(1, scene.Save.Cutscenes[(int)Cutscene.CutsceneNumber.Hospital_Flashlight]);
			Assert.True(scene.Player.CanMove);
			AssertNoExceptions();
		}

		// One frame, noting each dog sound spawned.
		static void Listen(System.Collections.Generic.List<string> heard)
		{
			// Records each sound only the first time its clone is seen, so repeats do not change
			// the list.
			Engine.Step(0.05f);
			foreach (string sound in new[] { "Bark1", "Whine", "Bark2" }) if (Spawned(sound) && !heard.Contains(sound)) heard.Add(sound);
		}

		[Fact]
		public void DragHandsOverToAfterDragWhichRunsClaireThroughTheDoor()
		{
			InGame();
			DoorTeleport[] doors = Doors();
			// Door 0 is the door the AfterDrag scene walks Claire through.
			C.ClaireDoor = doors[0].gameObject;
			var drag = Obj<Dragged>("DragZone", -10);
			drag.MainCamera = scene.MainCamera;
			drag.DragSFX = Obj("DragSound", 0, null, typeof(AudioSource));
			// Time4 0.5 and Speed4 2 set how long and how fast she is dragged in the phase this
			// test covers.
			drag.Time4 = 0.5f;
			drag.Speed4 = 2;
			drag.CutsceneID = 1;
			Place(-10);
			Engine.Step();
			// Sending OnTriggerEnter with Claire's collider stands in for her walking into the
			// zone.
			drag.SendMessage("OnTriggerEnter", scene.Player.ClaireCollider.collider);
			Engine.Run(0.5f);
			// After 0.5 seconds she has been pulled left past x -10.5 and AfterDrag has taken
			// over.
			Assert.True(scene.Claire.transform.position.x < -10.5f);
			Assert.Equal(Cutscene.CutsceneNumber.AfterDrag, C.cutsceneNumber);
			Engine.Run(0.5f);
			Assert.False(scene.Player.CanMove);
			// AfterDrag then moves her right, past x -8, with input locked.
			Assert.True(scene.Claire.transform.position.x > -8);
			Engine.Run(1f);
			// One more second takes her through door 0 to x 50, z 1.5, swaps the active rooms and
			// ends the scene with movement and House audio back.
			Assert.Equal(new Vector3(50, 0, 1.5f), scene.Claire.transform.position);
			Assert.True(doors[1].gameObject.activeInHierarchy);
			Assert.False(doors[0].gameObject.activeInHierarchy);
			Assert.Equal(Cutscene.CutsceneNumber.None, C.cutsceneNumber);
			Assert.True(scene.Player.CanMove);
			Assert.Equal(AudioManager.level.House, scene.Audio.Level);
			AssertNoExceptions();
		}

		[Fact]
		public void GlowerSceneRunsOnItsOwnClockShakesTheCameraAndMarksItselfDone()
		{
			InGame();
			Engine.LoadScene(() =>
			{
				// The locker starts inactive; the scene must switch it on and put Claire in it.
				var locker = Obj("Locker", 30, null, typeof(MeshRenderer), typeof(HidingSpot)).GetComponent<HidingSpot>();
				locker.Player = scene.Claire;
				locker.SoundObject = Obj("LockerSound", 0, null, typeof(AudioSource));
				C.FirstHide = locker.gameObject;
				C.FirstHide.SetActive(false);
				C.CutsceneGlower1 = Off("Glower", 40);
				// The glower's Anim drives a jittering body placed at x 40.
				C.CutsceneGlower1.AddComponent<Anim>().AnimatedObject = Obj("GlowerBody", 40, C.CutsceneGlower1, typeof(MeshRenderer), typeof(Jitter));
			});
			Vector3 cameraAt = scene.MainCamera.transform.position;
			Play(Cutscene.CutsceneNumber.Hospital_Glower1, 0);
			Engine.Run(1.5f);
			// After 1.5 seconds Claire is hiding at the locker's x 30, the glower has moved left
			// of 40, the camera has shaken off its start and the glitch camera is on.
			Assert.True(scene.Player.Hiding);
			Assert.Equal(30f, scene.Claire.transform.position.x);
			Assert.True(C.CutsceneGlower1.transform.position.x < 40);
			Assert.NotEqual(cameraAt, scene.MainCamera.transform.position);
			Assert.True(scene.GlitchCamera.activeSelf);
			// Seven more seconds bring the closing line with Claire out of hiding and the glower
			// gone; two more end the scene.
			Engine.Run(7f);
			Assert.Equal("克莱尔：那......那是什么? ", Text);
			Assert.False(scene.Player.Hiding || C.CutsceneGlower1.activeSelf);
			Assert.True(scene.Player.CanMove);
			Engine.Run(2f);
			Assert.False(C.CutsceneRunning);
			Assert.Equal(1, scene.Save.Cutscenes[(int)Cutscene.CutsceneNumber.Hospital_Glower1]);
			// Only the scene's own slot is written; slot 0 stays 0.
			Assert.Equal(0, scene.Save.Cutscenes[0]);
			AssertNoExceptions();
		}

		[Fact]
		public void HospitalEndRunsThroughToTheSchoolInfirmary()
		{
			InGame();
			// The level's own objects for the scene, each off until the scene shows it.
			foreach (var f in typeof(Cutscene).GetFields()) if (f.FieldType == typeof(GameObject) && f.GetValue(C) == null) f.SetValue(C, Off(f.Name));
			Play(Cutscene.CutsceneNumber.Hospital_End, 0);
			// Space reads each line; the last ones run on the scene's timer.
			for (int i = 0; i < 400 && C.cutsceneNumber == Cutscene.CutsceneNumber.Hospital_End; i++) Press(KeyCode.Space);
			Assert.Equal(Cutscene.CutsceneNumber.Infirmary, C.cutsceneNumber);
			// The handover switches Levels[6] on and Levels[4] and SubLevels[5] off.
			Assert.True(scene.Levels[6].activeSelf);
			Assert.False(scene.Levels[4].activeSelf || scene.SubLevels[5].activeSelf);
			AssertNoExceptions();
		}

		// --- W2 choices ---

		[Fact]
		public void ChoiceKeysAnswerInBedAndOnlyGettingUpClosesIt()
		{
			ToInBedChoice();
			Assert.Equal(16, C.DialogueNumber);
			Assert.True(scene.DialogueObject.activeSelf);
			Assert.Equal("3. 起床。", C.DialogueOption3.GetComponent<UILabel>().text);
			// Space does not advance a pending choice; DialogueNumber stays 16.
			Press(KeyCode.Space);
			Assert.Equal(16, C.DialogueNumber);
			// Choices 1 and 2 each answer with a line and change the bed material but leave the
			// menu open and Claire frozen.
			Press(KeyCode.Alpha1);
			Assert.Equal("克莱尔：爸！妈！", Text);
			Assert.Same(C.ClaireAwake, scene.ClaireInBed.renderer.sharedMaterial);
			Press(KeyCode.Alpha2);
			Assert.Same(C.ClaireHiding, scene.ClaireInBed.renderer.sharedMaterial);
			// The shadow's volume is 0.2 times the stored MusicVolume, compared to 3 decimal
			// places.
			Assert.Equal(0.2f * PlayerPrefs.GetFloat("MusicVolume"), scene.RoomShadow.audio.volume, 3);
			Assert.False(scene.Player.CanMove);
			// Only choice 3 closes the menu, empties the bed, frees Claire and sets the young
			// graphic; BonusPool is 2 after this difficulty-5 start.
			Press(KeyCode.Alpha3);
			Assert.Same(C.BedEmpty, scene.ClaireInBed.renderer.sharedMaterial);
			Assert.False(scene.DialogueObject.activeSelf);
			Assert.True(scene.Player.CanMove);
			Assert.Equal(MainCharacter.GraphicType.Young1, scene.Player.graphicType);
			Assert.Equal(2f, C.BonusPool);
			AssertNoExceptions();
		}

		[Fact]
		public void ChoicesComeFromHoverClicksTheMenuAndTheStick()
		{
			InGame();
			var choices = new DialogueChoice[3];
			GameObject[] options = { C.DialogueOption1, C.DialogueOption2, C.DialogueOption3 };
			// Makes each option label clickable and tags it with its choice number, 1 to 3.
			for (int i = 0; i < 3; i++)
			{
				options[i].AddComponent<MeshRenderer>();
				choices[i] = options[i].AddComponent<DialogueChoice>();
				choices[i].Player = scene.Claire;
				choices[i].DialogueInt = i + 1;
			}
			Play(Cutscene.CutsceneNumber.ChemistryRoom, 0);
			// One Space and one frame bring ChemistryRoom to its menu.
			Press(KeyCode.Space);
			Engine.Step();
			Assert.Equal("1.抓住燃烧棒。 ", C.DialogueOption1.GetComponent<UILabel>().text);
			Assert.True(scene.DialogueObject.activeSelf);

			// The stick is held for a single frame and then released; that one push moves the
			// selection to choice 2 and colours it yellow.
			Input.SetAxis("Y轴 ", 1);
			Engine.Step();
			Input.SetAxis("Y轴 ", 0);
			Engine.Run(0.1f);
			Assert.Equal(2, scene.MainMenu.DialogueChoiceID);
			Assert.Equal(Color.yellow, options[1].renderer.material.color);
			// Hovering option 3 moves the yellow highlight to it and sets option 2 back to white
			// within two frames.
			options[2].SendMessage("OnMouseEnter");
			Engine.Run(2 / 60f);
			Assert.Equal(Color.yellow, options[2].renderer.material.color);
			Assert.Equal(Color.white, options[1].renderer.material.color);
			// Clicking option 2 answers with its line while keeping the dialogue open; the Click
			// call that follows closes it and ends the cutscene.
			options[1].SendMessage("OnMouseDown");
			Engine.Step();
			Assert.Equal("克莱尔：嘿！你醒了?....你还活着吗? ", Text);
			Assert.True(scene.DialogueObject.activeSelf);
			scene.Click(38);
			Engine.Run(2 / 60f);
			Assert.False(scene.DialogueObject.activeSelf);
			Assert.False(C.CutsceneRunning);
			Assert.True(scene.Player.CanMove);

			// A trigger-zone dialogue: its lines in order on E, a pending choice shows its answers and
			// waits for its key, the end clears the texts.
			var zone = Obj<DialogueCollider>("DialogueZone");
			zone.DialogueLines = new[] { "克莱尔：...", "克莱尔：走吧。" };
			zone.DialogueOptions = new[] { "1.", "2.", "3." };
			zone.DialogueEnd = 1;
			zone.IsDialogueOption = true;
			// The zone is entered the same way as the drag zone, by sending OnTriggerEnter with
			// Claire's collider.
			zone.SendMessage("OnTriggerEnter", scene.Claire.collider);
			Engine.Step();
			Assert.Equal("克莱尔：...", Text);
			Assert.Equal("2.", scene.Player.Option2.text);
			// While the choice is pending, E does not advance: DialogueID stays 0.
			Press(KeyCode.E);
			Assert.Equal(0, zone.DialogueID);
			// Key 2 records choice 2, and only then does E move on to the second line.
			Press(KeyCode.Alpha2);
			Assert.Equal(2, zone.DialogueChoice);
			Press(KeyCode.E);
			Assert.Equal("克莱尔：走吧。", Text);
			Press(KeyCode.E);
			Assert.False(zone.gameObject.activeSelf);
			Assert.Equal("", Text + scene.Player.Option2.text);
			AssertNoExceptions();
		}

		// --- W3 doors ---

		[Fact]
		public void DoorMovesClaireAndTheDogToTheOtherRoom()
		{
			InGame();
			DoorTeleport[] doors = Doors();
			// The door's level decides the music; House here, which is asserted after the trip.
			doors[0].Level = DoorTeleport.level.House;
			CameraShake camera = scene.MainCamera.GetComponent<CameraShake>();
			// At x 1 Claire is close enough to door 0 at x 0 for the interact HUD to show.
			Place(1);
			Engine.Step();
			Assert.True(scene.InteractHUD.activeSelf);
			// The press switches on the target room at once, freezes Claire and starts the fade
			// before she moves.
			Press(KeyCode.E);
			Assert.True(doors[1].transform.parent.gameObject.activeSelf);
			Assert.False(scene.Player.CanMove);
			Assert.True(camera.FadeAmount > 0);
			// After 0.3 seconds she is at the other door, x 50 and z 1.5; the dog lands one unit
			// further along x at z 0.65.
			Engine.Run(0.3f);
			Assert.Equal(new Vector3(50, 0, 1.5f), scene.Claire.transform.position);
			Assert.Equal(new Vector3(51, 0, 0.65f), scene.Dog.transform.position);
			Assert.False(doors[0].transform.parent.gameObject.activeSelf);
			Assert.True(scene.Player.CanMove);
			Assert.Equal(AudioManager.level.House, scene.Audio.Level);
			// Door 0 has DoorID 3, so its save slot 3 is marked and it is remembered as the last
			// door.
			Assert.Equal(1, scene.Save.DoorStatus[3]);
			Assert.Same(doors[0].gameObject, scene.Player.LastDoor);
			// By 0.8 seconds after the press the fade is back to 0.
			Engine.Run(0.5f);
			Assert.Equal(0f, camera.FadeAmount);
			AssertNoExceptions();
		}

		[Fact]
		public void LockedDoorTakesItsKeyOrSaysItIsLockedAndBlockedDoorsSpeak()
		{
			InGame();
			DoorTeleport[] doors = Doors();
			// Needs item 7; SpecialMessage 2 selects the keycard line shown when it is missing.
			doors[0].Locked = true;
			doors[0].WantItemID = 7;
			doors[0].SpecialMessage = 2;
			Place(1);
			Press(KeyCode.E);
			Assert.Equal("克莱尔：看起来它需要某种钥匙卡。 ", Text);
			Assert.True(Spawned("LockedSound"));
			// The locked door never moves Claire, and its line is gone within about 3.1 seconds.
			Engine.Run(1f);
			Assert.Equal(new Vector3(1, 0, 0), scene.Claire.transform.position);
			Engine.Run(2.1f);
			Assert.Equal("", Text);

			// Putting item 7 in slot 4 lets the next press use it: the slot becomes -1, the door
			// unlocks and Claire goes through in the same press.
			scene.Player.InvID[4] = 7;
			scene.Player.UpdateInventory();
			Press(KeyCode.E);
			Assert.StartsWith("克莱尔：我用我的 ", Text);
			Assert.Equal(-1, scene.Player.InvID[4]);
			Assert.False(doors[0].Locked);
			Assert.Equal(50f, scene.Claire.transform.position.x);

			// Claire now stands at door 1; Blocked with message 9 gives the locked line.
			doors[1].Blocked = true;
			doors[1].SpecialMessage = 9;
			Engine.Run(0.5f);
			Press(KeyCode.E);
			Assert.Equal("克莱尔：它锁住了。 ", Text);
			// Special with message 14 gives the chain line, and in both cases Claire stays at x
			// 50.
			doors[1].Special = true;
			doors[1].SpecialMessage = 14;
			Press(KeyCode.E);
			Assert.Equal("克莱尔：锁链无法移动。 ", Text);
			Assert.Equal(50f, scene.Claire.transform.position.x);
			AssertNoExceptions();
		}

		[Fact]
		public void LockpickingFailsWhenClaireMovesAndOpensTheDoorWhenSheWaits()
		{
			InGame();
			DoorTeleport door = Doors()[0];
			door.Special = door.RequiresLockpick = true;
			scene.Player.Lockpicks = 1;
			Place(1);
			// With one lockpick, E starts picking, shows its line and switches the loop on.
			Press(KeyCode.E);
			Assert.Equal("克莱尔：这只需要几秒钟。 ", Text);
			Assert.True(door.IsLockpicking && door.LockpickLoop.activeSelf);
			Engine.Run(1f);
			// Moving half a unit one second in cancels the pick, stops the loop and spawns the
			// fail sound; the door stays special and the lockpick is kept.
			Place(1.5f);
			Engine.Step();
			Assert.False(door.IsLockpicking || door.LockpickLoop.activeSelf);
			Assert.True(Spawned("PickFailedSound"));
			Engine.Run(3f);
			Assert.True(door.Special);
			Assert.Equal(1, scene.Player.Lockpicks);

			Press(KeyCode.E);
			// Standing still, picking still runs at 2.9 seconds and finishes at 3.0, clearing the
			// door's flags and using up the lockpick.
			Engine.Run(2.9f);
			Assert.True(door.IsLockpicking);
			Engine.Run(0.1f);
			Assert.False(door.IsLockpicking || door.Special || door.RequiresLockpick || door.LockpickLoop.activeSelf);
			Assert.True(Spawned("PickedSound"));
			Assert.Equal(0, scene.Player.Lockpicks);
			// Once picked, the door works like a plain one.
			Press(KeyCode.E);
			Engine.Run(0.3f);
			Assert.Equal(50f, scene.Claire.transform.position.x);
			AssertNoExceptions();
		}

		[Fact]
		public void DoorsWaitOutTheirCooldownOpenByThemselvesWhenAutomaticAndWearDown()
		{
			InGame();
			DoorTeleport[] doors = Doors();
			Place(1);
			Press(KeyCode.E);
			Engine.Run(0.3f);
			Assert.Equal(50f, scene.Claire.transform.position.x);
			// A press 0.3 seconds after the first trip is ignored; one 0.8 seconds after it is
			// taken and sends Claire back to x 0.
			Press(KeyCode.E);
			Engine.Run(0.3f);
			Assert.Equal(50f, scene.Claire.transform.position.x);
			Engine.Run(0.2f);
			Press(KeyCode.E);
			Engine.Run(0.3f);
			Assert.Equal(0f, scene.Claire.transform.position.x);

			// Automatic sends Claire, who is standing at door 0, through without a press within
			// 0.1 seconds.
			doors[0].Automatic = true;
			Engine.Run(0.1f);
			Assert.Equal(50f, scene.Claire.transform.position.x);
			Assert.True(doors[1].gameObject.activeInHierarchy);
			Assert.False(doors[0].gameObject.activeInHierarchy);

			// What an enemy forcing its way through does: the first pass damages both sides, the next breaks them.
			doors[0].DamagedDoor = new Texture("Damaged");
			doors[0].DestroyedDoor = doors[1].DestroyedDoor = new Texture("Destroyed");
			doors[0].DamageSFX = doors[0].DestroySFX = Obj("DoorCrash", 0, null, typeof(AudioSource));
			// The first call puts the damaged texture on door 0; the second puts the destroyed
			// texture on door 1 as well, so both sides change.
			doors[0].DamageDoor();
			Assert.Same(doors[0].DamagedDoor, doors[0].renderer.material.mainTexture);
			doors[0].DamageDoor();
			Assert.Same(doors[1].DestroyedDoor, doors[1].renderer.material.mainTexture);
			AssertNoExceptions();
		}

		// --- W4 elevator ---

		[Fact]
		public void ElevatorSwitchOpensTheFloorMenuAndRidesThere()
		{
			InGame();
			Elevator elevator = BuildElevator();
			Vector3 cameraAt = scene.MainCamera.transform.position;
			// E at the switch opens the Elevator cutscene with its floor menu.
			Press(KeyCode.E);
			Engine.Step();
			Assert.Equal(Cutscene.CutsceneNumber.Elevator, C.cutsceneNumber);
			Assert.True(scene.DialogueObject.activeSelf);
			Assert.Equal("2.二楼。 ", C.DialogueOption2.GetComponent<UILabel>().text);
			// Key 2 starts the ride, closes the menu, ends the cutscene and shakes the camera.
			Press(KeyCode.Alpha2);
			Assert.True(elevator.ElevatorMoving);
			Assert.False(scene.DialogueObject.activeSelf || C.CutsceneRunning);
			Assert.NotEqual(cameraAt, scene.MainCamera.transform.position);
			// At 4.5 seconds Claire is still in the car at x 100 and the camera is back at rest;
			// by 5 seconds she is at Exit2, x 300, with the dog one unit ahead, and the display
			// reads 2.
			Engine.Run(4.5f);
			Assert.Equal(100f, scene.Claire.transform.position.x);
			Assert.Equal(cameraAt, scene.MainCamera.transform.position);
			Engine.Run(0.5f);
			Assert.Equal(new Vector3(300, 0, 1.5f), scene.Claire.transform.position);
			Assert.Equal(new Vector3(301, 0, 0.65f), scene.Dog.transform.position);
			Assert.Equal("2", elevator.ElevatorText.text);
			// After arriving she can walk away freely; the elevator does not pull her back.
			Place(305);
			Engine.Run(1f);
			Assert.Equal(305f, scene.Claire.transform.position.x);
			AssertNoExceptions();
		}

		[Fact]
		public void FloorOneNeedsTheElevatorKeyAndTheWaterRisesOnTheWayDown()
		{
			InGame();
			Elevator elevator = BuildElevator();
			elevator.WaterRising = -1;
			// Without the key, floor 1 gives the refusal line and neither rides nor keeps the
			// cutscene open.
			Press(KeyCode.E);
			Press(KeyCode.Alpha1);
			Assert.Equal("克莱尔：那个按钮不起作用。看起来我需要一把钥匙。 ", Text);
			Assert.False(elevator.ElevatorMoving || C.CutsceneRunning);

			scene.Player.HasElevatorKey = true;
			Press(KeyCode.E);
			Press(KeyCode.Alpha1);
			Assert.True(elevator.ElevatorMoving);
			// The water stays off 4 seconds into the ride and is on, below z 0, at 10 seconds.
			Engine.Run(4f);
			Assert.False(elevator.RisingWater.activeSelf);
			Engine.Run(6f);
			Assert.True(elevator.RisingWater.activeSelf);
			Assert.True(elevator.RisingWater.transform.position.z < 0);
			// The ride to floor 1 ends at Exit1, x 200, after 15 seconds, three times as long as
			// the ride to floor 2.
			Engine.Run(5f);
			Assert.Equal(200f, scene.Claire.transform.position.x);
			Assert.Equal("1", elevator.ElevatorText.text);
			AssertNoExceptions();
		}

		// --- W5 machines ---

		[Fact]
		public void MachinesAndContainersAnswerClaire()
		{
			InGame();
			Generator generator = null;
			FireAlarm alarm = null;
			StallDoor stall = null, onceStall = null;
			PetVent vent = null;
			DestroyChange master = null;
			Engine.LoadScene(() =>
			{
				generator = Obj<Generator>("Generator", 100);
				generator.GeneratorBody = generator.transform;
				generator.Spot = Obj("Spot", 100, null, typeof(Light), typeof(LightFlicker));
				generator.Point = Obj("Point", 100, null, typeof(Light), typeof(LightFlicker));
				alarm = Obj<FireAlarm>("FireAlarm", 200);
				alarm.Claire = scene.Claire;
				alarm.light = alarm.gameObject.AddComponent<Light>();
				alarm.AlarmEffect = Obj("AlarmEffect", 0, null, typeof(AudioSource));
				stall = Obj("Stall", 300, null, typeof(MeshRenderer), typeof(StallDoor)).GetComponent<StallDoor>();
				stall.Claire = scene.Claire;
				stall.OpenDoor = new Material { name = "StallOpen" };
				stall.ContainerObject = Off("StallContents", 300);
				onceStall = Obj("OnceStall", 350, null, typeof(MeshRenderer), typeof(StallDoor)).GetComponent<StallDoor>();
				onceStall.Claire = scene.Claire;
				onceStall.RunOnce = true;
				vent = Obj<PetVent>("PetVent", 400);
				vent.Anubis = scene.Dog;
				vent.EventObject = Off("VentEvent");
				vent.VentTimer = 2;
				master = Obj("Debris", 500, null, typeof(MeshRenderer), typeof(DestroyChange)).GetComponent<DestroyChange>();
				master.Master = true;
				master.MasterID = 1;
				master.ChangeLimit = 2;
				master.ChangeGraphic1 = new Material { name = "Cleared1" };
				for (int i = 0; i < 2; i++) Obj("DebrisPiece", 500 + 5 * i, null, typeof(DestroyChange)).GetComponent<DestroyChange>().MasterObject = master.gameObject;
			});
			scene.Dog.SetActive(true);

			Place(100);
			// Holding E for 3.1 seconds at the generator charges it until the spot's range is 75,
			// the point's intensity is 3 and the flicker is off.
			Input.SetKey(KeyCode.E, true);
			Engine.Run(3.1f);
			Input.SetKey(KeyCode.E, false);
			Assert.Equal(75f, generator.Spot.light.range);
			Assert.Equal(3f, generator.Point.light.intensity);
			Assert.False(generator.Spot.GetComponent<LightFlicker>().enabled);

			// Five units short of the alarm is close enough: within 0.7 seconds the light is at 5
			// and the effect has spawned; by 1.0 seconds the light is back to 0.
			Place(195);
			Engine.Run(0.7f);
			Assert.Equal(5f, alarm.light.intensity);
			Assert.True(Spawned("AlarmEffect"));
			Engine.Run(0.3f);
			Assert.Equal(0f, alarm.light.intensity);

			// An open stall shows its contents, takes its open material, disables itself and hides
			// the HUD.
			Place(300);
			Engine.Step();
			Assert.True(scene.InteractHUD.activeSelf);
			Press(KeyCode.E);
			Assert.True(stall.Open && stall.ContainerObject.activeSelf && !stall.enabled);
			Assert.Same(stall.OpenDoor, stall.renderer.sharedMaterial);
			Assert.False(scene.InteractHUD.activeSelf);
			Place(350);
			Engine.Step();
			Assert.True(scene.InteractHUD.activeSelf);
			Press(KeyCode.E);
			Assert.True(onceStall.Open && !onceStall.enabled);
			Assert.False(scene.InteractHUD.activeSelf);

			// E at the vent starts its event and sends the dog to it; after VentTimer's 2 seconds
			// the found-item line shows with the dog at x 400, and it is cleared within 6 more.
			Place(401);
			Press(KeyCode.E);
			Assert.True(vent.EventObject.activeSelf);
			Assert.Equal(Dog.State.MoveToVent, scene.Dog.GetComponent<Dog>().state);
			Engine.Run(2f);
			Assert.Equal("找到一个物品！", Text);
			Assert.Equal(400f, scene.Dog.transform.position.x);
			Engine.Run(6f);
			Assert.Equal("", Text);

			// Master and pieces share MasterID 1 and ChangeLimit 2: the press at x 500 swaps the
			// master to ChangeGraphic1, and the press at 505 completes the set with the closing
			// line and ChangeNumber -1.
			Place(500);
			Press(KeyCode.E);
			Assert.Same(master.ChangeGraphic1, master.renderer.sharedMaterial);
			Place(505);
			Press(KeyCode.E);
			Assert.Equal("克莱尔：全部搞定了。 ", Text);
			Assert.Equal(-1, master.ChangeNumber);
			AssertNoExceptions();
		}

		[Fact]
		public void GeneratorPowerSetsTheLightBandsAndDrainsAfterItsHold()
		{
			InGame();
			Generator generator = null;
			Engine.LoadScene(() =>
			{
				generator = Obj<Generator>("Generator", 100);
				generator.GeneratorBody = generator.transform;
				generator.Spot = Obj("Spot", 100, null, typeof(Light), typeof(LightFlicker));
				generator.Point = Obj("Point", 100, null, typeof(Light), typeof(LightFlicker));
			});
			Light spot = generator.Spot.light;
			// Before any power the spot angle is 50 and the point range 10.
			Engine.Step();
			Assert.Equal(50f, spot.spotAngle);
			Assert.Equal(10f, generator.Point.light.range);

			// Three units away, holding E does not charge: the range stays at its base 25.
			Place(103);
			Input.SetKey(KeyCode.E, true);
			Engine.Run(1f);
			Assert.Equal(25f, spot.range);
			// 1.5 seconds of holding one unit away charges Power to about 50, so range = 25 + 50/5
			// = 35 and angle = 50 + 50/5 = 60, with the flicker on at this partial power.
			Place(101);
			Engine.Run(1.5f);
			Input.SetKey(KeyCode.E, false);
			Engine.Step();
			Assert.InRange(generator.Power, 49f, 51f);
			Assert.Equal(25 + generator.Power / 5, spot.range, 1);
			Assert.Equal(50 + generator.Power / 5, spot.spotAngle, 1);
			Assert.True(spot.GetComponent<LightFlicker>().enabled);
			// Power holds for about a second after release, then drains about 10 in the next
			// second.
			Engine.Run(1f);
			Assert.InRange(generator.Power, 48f, 51f);
			Engine.Run(1f);
			Assert.InRange(generator.Power, 38f, 41f);

			// An enemy walking into the generator takes damage.
			var enemy = Off("Enemy");
			enemy.tag = "Enemy";
			enemy.AddComponent<Enemy>().Health = 30;
			// Health goes from 30 to 20, so contact costs 10.
			generator.SendMessage("OnTriggerEnter", enemy.AddComponent<BoxCollider>());
			Assert.Equal(20f, enemy.GetComponent<Enemy>().Health);
			AssertNoExceptions();
		}

		// --- W6 triggers ---

		[Fact]
		public void DistanceTriggersFireAsClaireComes()
		{
			InGame();
			DistanceTurnOff turnOff = null;
			LightTrigger lamp = null;
			MoveTrigger mover = null;
			WallMove wall = null;
			ThrowTrigger thrower = null;
			DropObjects dropper = null;
			MoveWheelchair chair = null;
			LightTrigger returnLamp = null;
			Engine.LoadScene(() =>
			{
				turnOff = Obj<DistanceTurnOff>("DistanceTurnOff", 100);
				turnOff.Claire = scene.Claire;
				turnOff.TurnOnObject = Obj("Replacement", 0, null, typeof(AudioSource));
				lamp = Obj<LightTrigger>("LightTrigger", 150);
				lamp.LightObject = Obj("Bulb", 150, null, typeof(Light));
				lamp.LightGraphic = Obj("Lamp", 150, null, typeof(MeshRenderer));
				lamp.GraphicChange = new Material { name = "LampOff" };
				lamp.TurnOnObject = Off("Darkness");
				mover = Obj<MoveTrigger>("MoveTrigger", 200);
				mover.Claire = scene.Claire;
				mover.MoveObject = Obj("Shelf", 200);
				mover.MoveSpeedForward = 2;
				mover.MoveDuration = 1;
				wall = Obj<WallMove>("Wall", 300);
				wall.Claire = scene.Claire;
				wall.Direction = 0;
				thrower = Obj<ThrowTrigger>("ThrowTrigger", 400);
				thrower.Claire = scene.Claire;
				var thrown = Obj("Can", 400, null, typeof(Rigidbody), typeof(ThrowObject));
				thrown.rigidbody.useGravity = false;
				thrown.GetComponent<ThrowObject>().enabled = false;
				thrown.GetComponent<ThrowObject>().ThrowForce = new Vector3(0, 0, 5);
				thrower.throwObjects.Add(thrown.transform);
				dropper = Obj<DropObjects>("DropObjects", 500);
				dropper.Claire = scene.Claire;
				dropper.Objects.Add(Obj("Box", 500, null, typeof(Rigidbody)).transform);
				dropper.Objects[0].rigidbody.useGravity = false;
				chair = Obj<MoveWheelchair>("Wheelchair", 600);
				chair.Wheel = Obj("Wheel");
				returnLamp = Obj<LightTrigger>("ReturnLight", 700);
				returnLamp.LightObject = Obj("ReturnBulb", 700);
				returnLamp.RequiresReturn = true;
			});
			Rigidbody can = thrower.throwObjects[0].rigidbody, box = dropper.Objects[0].rigidbody;
			// With Claire at x 0 nothing has fired after 0.5 seconds, and the can and box are at
			// rest.
			Engine.Run(0.5f);
			Assert.True(turnOff.gameObject.activeSelf && lamp.LightObject.activeSelf);
			Assert.Equal(Vector3.zero, can.velocity + box.velocity);

			// Two units from x 100 the object turns itself off and spawns a copy of its
			// replacement, rotated 90 degrees about y.
			Place(98);
			Engine.Step();
			Assert.False(turnOff.gameObject.activeSelf);
			Assert.Equal(90f, GameObject.Find("Replacement(Clone)").transform.eulerAngles.y, 1);
			// The lamp switches its light and itself off, changes its graphic and turns the
			// darkness on.
			Place(149);
			Engine.Step();
			Assert.False(lamp.LightObject.activeSelf || lamp.gameObject.activeSelf);
			Assert.Same(lamp.GraphicChange, lamp.LightGraphic.renderer.sharedMaterial);
			Assert.True(lamp.TurnOnObject.activeSelf);
			// MoveSpeedForward 2 for MoveDuration 1 moves the shelf from x 200 to 202.
			Place(198);
			Engine.Run(1.5f);
			Assert.Equal(202f, mover.MoveObject.transform.position.x, 1);

			// The wall is approached in two steps, 297 then 290; it then shakes, moves, and sets a
			// camera shake over 0.7 seconds.
			Place(297);
			Engine.Step();
			Place(290);
			Engine.Step();
			Assert.True(wall.Shake && wall.Move);
			Assert.True(scene.MainCamera.GetComponent<CameraShake>().CameraShakeTimer > 0.7f);
			// By 1.5 seconds it is past x 300.5, and after five more its WallMove component has
			// been removed.
			Engine.Run(1.5f);
			Assert.True(wall.transform.position.x > 300.5f);
			Engine.Run(5f);
			Assert.Null(wall.GetComponent<WallMove>());

			// The thrower turns itself off on the first frame; on the next the can has gravity and
			// a z velocity over 4 from its ThrowForce of 5.
			Place(400);
			Engine.Step();
			Assert.False(thrower.gameObject.activeSelf);
			Engine.Step();
			Assert.True(can.useGravity);
			Assert.True(can.velocity.z > 4);
			// Within half a second the box has fallen below y -1.
			Place(501);
			Engine.Run(0.5f);
			Assert.True(box.transform.position.y < -1);
			// Reaching the wheelchair raises Panic by about 3 at once, and the chair rolls to
			// about x 601.5 over one second.
			float panic = scene.Player.Panic;
			Place(595);
			Engine.Step();
			Assert.InRange(scene.Player.Panic - panic, 2.9f, 3f);
			Engine.Run(1f);
			Assert.InRange(chair.transform.position.x, 601.4f, 601.6f);
			// The return lamp turns on at 698.5; stepping back to 697.5 turns it off again.
			Place(698.5f);
			Engine.Step();
			Assert.True(returnLamp.LightObject.activeSelf);
			Place(697.5f);
			Engine.Step();
			Assert.False(returnLamp.LightObject.activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void TriggerZonesAndTimersSwitchTheirObjects()
		{
			InGame();
			ObjectTrigger zone = null;
			FlashOn flash = null;
			TimedEnable timed = null;
			Engine.LoadScene(() =>
			{
				zone = Obj<ObjectTrigger>("ObjectTrigger", 100);
				zone.ObjectOn = Off("Apparition");
				zone.SoundObject = Obj("Sting", 0, null, typeof(AudioSource));
				zone.Timer = 1;
				flash = Obj<FlashOn>("FlashOn", 200);
				flash.ObjectOn = Off("Figure");
				flash.FlashTime = 0.3f;
				timed = Obj<TimedEnable>("TimedEnable");
				timed.time = 2;
				timed.EnableObject = Off("Later");
				timed.DisableObject = Obj("Sooner");
			});
			// TimedEnable time 2: at 1.5 seconds nothing has changed; at 2.1 seconds Later is on
			// and Sooner is off.
			Engine.Run(1.5f);
			Assert.False(timed.EnableObject.activeSelf);
			Engine.Run(0.6f);
			Assert.True(timed.EnableObject.activeSelf);
			Assert.False(timed.DisableObject.activeSelf);

			Collider claire = scene.Player.ClaireCollider.collider;
			// Entering the zone turns the apparition on and spawns the sting; with Timer 1 it is
			// still on at 0.9 seconds and off by 1.1.
			zone.SendMessage("OnTriggerEnter", claire);
			Assert.True(zone.ObjectOn.activeSelf);
			Assert.True(Spawned("Sting"));
			Engine.Run(0.9f);
			Assert.True(zone.ObjectOn.activeSelf);
			Engine.Run(0.2f);
			Assert.False(zone.ObjectOn.activeSelf);

			// The flash object comes on at entry and is still on after one second, despite
			// FlashTime 0.3; it is off by three seconds.
			flash.SendMessage("OnTriggerEnter", claire);
			Assert.True(flash.ObjectOn.activeSelf);
			Engine.Run(1f);
			Assert.True(flash.ObjectOn.activeSelf);
			Engine.Run(2f);
			Assert.False(flash.ObjectOn.activeSelf);
			AssertNoExceptions();
		}
	}
}
