/*
 * Covers the title menu: first boot, option panels, key rebinding, new game, saving into slots at
 * save points, and loading those slots back after a return to the title. All persistent state
 * lives in PlayerPrefs, and Boot resets the engine but keeps that store. A test can therefore
 * save, call Boot to simulate the level reloading, and check what comes back. SavePoint,
 * ReturnAndLoad and SaveTwoSlots build on Boot, so each test reads as a short chain of saves and
 * loads. The field scene is replaced on every Boot.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TitleMenuTests : GameTest
	{
		/// <summary>
		/// Replaced by every Boot. Objects read from an earlier scene belong to the old engine, so
		/// tests fetch MainMenu again after booting.
		/// </summary>
		TitleScene scene;

		// The level loads (again): a fresh engine on the same PlayerPrefs file, one frame at the title.
		void Boot()
		{
			Engine.Reset();
			scene = TitleScene.Build();
			Engine.Step();
		}

		// A save point starts the SaveGame scene, as its trigger in the scene does; the answers show.
		void SavePoint(int id)
		{
			scene.Save.SavePointID = id;
			scene.Cutscene.cutsceneNumber = Cutscene.CutsceneNumber.SaveGame;
			scene.Cutscene.DialogueNumber = 1;
			scene.Cutscene.CutsceneRunning = true;
			// Both steps are needed before pressing an answer: the cutscene starts on the first.
			Engine.Step();
			Engine.Step();
		}

		// MenuID -1 back to the title, then the load panel and a slot button (74, 25-31), 2 s on.
		void ReturnAndLoad(int menuId)
		{
			// MenuID -1 only requests the "Game" level, and the reload itself is done by Boot.
			scene.Click(-1);
			Assert.Equal("Game", Application.LevelRequested);
			Boot();
			scene.Click(2);
			Engine.Step();
			scene.Click(menuId);
			// Two seconds let the load finish placing Claire and turning on her level.
			Engine.Run(2f);
		}

		// A game on Hard: slot 1 in the house (health 7, 3 of item 2, 2:05 played, room 25 of the
		// first map seen), slot 2 at save point 1 (health 4, 5 of item 2, 0:30 played).
		void SaveTwoSlots()
		{
			Boot();
			// Game 6 starts a Hard game. The first Alpha1 answer then creates slot 1, and the
			// Alpha2 answer at the next save point creates slot 2.
			scene.NewGame(6);
			MainCharacter p = scene.Player;
			p.Health = 7; p.InvID[0] = 2; p.InvCount[0] = 3; p.PlayTimeHours = 2; p.PlayTimeMinutes = 5;
			scene.Map.MapObjectsUnlocks[25] = 1;
			SavePoint(0);
			TitleScene.Press(KeyCode.Alpha1);
			p.Health = 4; p.InvCount[0] = 5; p.PlayTimeHours = 0; p.PlayTimeMinutes = 30;
			SavePoint(1);
			TitleScene.Press(KeyCode.Alpha2);
		}

		string Label(GameObject label) { return label.GetComponent<UILabel>().text; }

		// --- the jobs ---

		[Fact]
		public void BootWritesDefaultsFirstAndALaterRunRestoresTheSavedSettings()
		{
			Boot();
			MainMenu m = scene.MainMenu;
			// A first boot writes ControlsSet 1 and the default keys.
			Assert.Equal(1, PlayerPrefs.GetInt("ControlsSet"));
			Assert.Equal("Space", PlayerPrefs.GetString("Key_Jump"));
			Assert.Equal(1f, m.SliderMusic.GetComponent<UISlider>().value);
			// Brightness maps to light intensity by a factor of 0.03. The default gives 0.0099, a
			// slider of 0.6 gives 0.018 and 0.5 gives 0.015.
			Assert.Equal(0.0099f, scene.MainLight.GetComponent<Light>().intensity, 5);
			Assert.Equal(0, scene.Save.MenuInt);
			// Settings changed at the title are written by the next save.
			scene.Click(9);
			m.SliderMusic.GetComponent<UISlider>().value = 0.5f;
			Engine.Step();
			scene.Click(8);
			m.SliderBrightness.GetComponent<UISlider>().value = 0.6f;
			Engine.Step();
			scene.Click(18);
			// The jump key is bound from a GUI key event. The second step is needed because key
			// capture only runs every other frame.
			Engine.SendGuiEvent(new Event { type = EventType.KeyDown, keyCode = KeyCode.X });
			Engine.Step();
			Engine.Step();
			scene.NewGame(5);
			SavePoint(0);
			TitleScene.Press(KeyCode.Alpha1);

			Boot();
			m = scene.MainMenu;
			Assert.Equal(0.5f, m.MusicVolume);
			Assert.Equal(0.5f, m.SliderMusic.GetComponent<UISlider>().value);
			Assert.Equal("50%", Label(m.MusicVolumeText));
			// Music 0.5 with master 1 puts the menu player at 0.5 * 0.25 = 0.125.
			Assert.Equal(0.125f, scene.Audio.MainMenuPlayer.volume, 5);
			Assert.Equal(0.6f, m.SliderBrightness.GetComponent<UISlider>().value);
			Assert.Equal(0.018f, scene.MainLight.GetComponent<Light>().intensity, 5);
			Assert.Equal(1, scene.Save.PlayerNumber);
			Assert.Equal(1, scene.Save.HighestNumber);
			// With one slot saved, the load list opens with MenuInt 1 instead of 0.
			Assert.Equal(1, scene.Save.MenuInt);
			scene.Click(10);
			Engine.Step();
			Assert.Equal("跳跃：X", Label(m.keyJump));
			AssertNoExceptions();
		}

		[Fact]
		public void TitleNavigationOpensPanelsAndGoesBack()
		{
			Boot();
			// Clicks 1, 2 and 3 open the difficulty, load and options panels. Escape and
			// JoystickButton1 both close the open panel.
			scene.Click(1);
			Engine.Step();
			Assert.True(scene.DifficultyPanel.activeSelf);
			TitleScene.Press(KeyCode.Escape);
			Assert.False(scene.DifficultyPanel.activeSelf);
			scene.Click(2);
			Engine.Step();
			Assert.True(scene.LoadPanel.activeSelf);
			TitleScene.Press(KeyCode.JoystickButton1);
			Assert.False(scene.LoadPanel.activeSelf);
			scene.Click(3);
			Engine.Step();
			Assert.True(scene.OptionsPanel.activeSelf);

			// Back at the main buttons the stick moves MenuID one step per push.
			TitleScene.Press(KeyCode.Escape);
			Assert.False(scene.OptionsPanel.activeInHierarchy);
			foreach (float y in new[] { -1f, -1f }) { Input.SetAxis("Y轴 ", y); Engine.Step(); }
			Assert.Equal(2, scene.MainMenu.MenuID);
			foreach (float y in new[] { 0f, -1f }) { Input.SetAxis("Y轴 ", y); Engine.Step(); }
			Assert.Equal(1, scene.MainMenu.MenuID);

			// A hovered difficulty button describes itself; a pressed Load button shows its panel.
			var hover = new GameObject("Hover");
			hover.AddComponent<MeshRenderer>();
			MenuHover h = hover.AddComponent<MenuHover>();
			// HoverID 3 is the Hard button. Entering writes its description and turns it yellow,
			// and leaving clears the text.
			h.HoverID = 3;
			h.MenuText = scene.MainMenu.DescriptionText;
			h.DifficultyObject = scene.DifficultyPanel; h.LoadObject = scene.LoadPanel; h.OptionsObject = scene.OptionsPanel;
			hover.SendMessage("OnMouseEnter");
			Assert.StartsWith("困难", h.MenuText.text);
			Assert.Equal(Color.yellow, hover.renderer.material.color);
			hover.SendMessage("OnMouseExit");
			Assert.Equal("", h.MenuText.text);
			h.HoverID = 5;
			// A press with HoverID 5 shows the load panel and hides the options panel.
			hover.SendMessage("OnMouseDown");
			Assert.True(scene.LoadPanel.activeSelf);
			Assert.False(scene.OptionsPanel.activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void NewGameFadesThenStartsTheInBedCutscene()
		{
			TitleScene scene = TitleScene.Build();
			Engine.Run(1f);
			scene.Click(1);
			Engine.Step();
			Assert.True(scene.DifficultyPanel.activeSelf);

			scene.Click(5);
			Engine.Run(1.4f);
			// After 1.4 s the screen is fully faded, but the house is not yet on. It comes on by
			// the 3 s mark, when the in-bed cutscene starts at DialogueNumber -15.
			Assert.Equal(1f, scene.MainCamera.GetComponent<CameraShake>().FadeAmount);
			Assert.False(scene.House.activeSelf);
			Engine.Run(1.6f);
			Assert.True(scene.House.activeSelf);
			Assert.False(scene.Title.activeInHierarchy);
			Assert.Equal(MainCharacter.CurrentMenu.None, scene.Player.currentMenu);
			Assert.Equal(Cutscene.CutsceneNumber.InBed, scene.Cutscene.cutsceneNumber);
			Assert.Equal(-15, scene.Cutscene.DialogueNumber);
			Assert.True(scene.Cutscene.CutsceneRunning);
			Assert.True(scene.DreamTrack.activeSelf);
			Assert.StartsWith("蓝色欢乐熊", scene.Cutscene.DialogueText.text);
			Engine.Run(1f);
			// The dream track starts silent and fades in over the following second.
			Assert.True(scene.DreamTrack.GetComponent<AudioSource>().volume > 0);
			AssertNoExceptions();
		}

		[Fact]
		public void SaveChoicesSaveIntoSlotOneMakeANewSlotOrLeave()
		{
			Boot();
			scene.NewGame(7);
			Assert.Equal(MainCharacter.GameDifficulty.Nightmare, scene.Player.difficulty);
			SavePoint(0);
			Assert.Equal("1.保存游戏", Label(scene.Cutscene.DialogueOption1));
			TitleScene.Press(KeyCode.Alpha1);
			Assert.Equal(1, PlayerPrefs.GetInt("HighestNumber"));
			Assert.Equal("保存测试", PlayerPrefs.GetString("1SaveLocation"));
			Assert.Equal("Nightmare", PlayerPrefs.GetString("1DifficultyString"));
			// Nightmare is saved as difficulty number 2 alongside its name.
			Assert.Equal(2, PlayerPrefs.GetInt("1Difficulty"));
			Assert.True(scene.Player.CanMove);

			// A click on the second answer makes slot 2.
			DialogueChoice choice = scene.Player.Option2.gameObject.AddComponent<DialogueChoice>();
			choice.Player = scene.Claire;
			choice.DialogueInt = 2;
			SavePoint(1);
			choice.gameObject.SendMessage("OnMouseDown");
			Engine.Step();
			Assert.Equal(2, PlayerPrefs.GetInt("PlayerNumber"));
			Assert.Equal("医院，", PlayerPrefs.GetString("2SaveLocation"));

			// MenuID 38 (answer 3) leaves without writing.
			SavePoint(5);
			scene.Click(38);
			Engine.Step();
			Assert.Equal(Cutscene.CutsceneNumber.None, scene.Cutscene.cutsceneNumber);
			Assert.Equal(2, PlayerPrefs.GetInt("HighestNumber"));
			Assert.False(PlayerPrefs.HasKey("3SaveLocation"));
			AssertNoExceptions();
		}

		[Fact]
		public void LoadRestoresEachOfTwoSlotsAtItsSavePoint()
		{
			SaveTwoSlots();
			ReturnAndLoad(25);
			MainCharacter p = scene.Player;
			// A load row reads difficulty, saved location and play time as hours:minutes.
			Assert.Equal(" Hard - 保存测试游戏时间：2:05", Label(scene.LoadRows[0]));
			Assert.Equal(" Hard - 医院，游戏时间：0:30", Label(scene.LoadRows[1]));
			// Button 25 loaded slot 2 here, and button 74 loads slot 1.
			Assert.Equal(2, scene.Save.PlayerNumber);
			Assert.Equal(4f, p.Health);
			Assert.Equal(5, p.InvCount[0]);
			Assert.Equal(30, p.PlayTimeMinutes);
			// A load places Claire 5 units right of the saved save point.
			Assert.Equal(scene.SavePoints[1].position.x + 5, scene.Claire.transform.position.x);
			Assert.True(scene.Levels[3].activeSelf);
			Assert.Equal(AudioManager.level.Hospital0, scene.Audio.Level);
			Assert.False(scene.Title.activeInHierarchy);
			Assert.Equal(MainCharacter.GraphicType.Hoodie, p.graphicType);

			ReturnAndLoad(74);
			p = scene.Player;
			Assert.Equal(1, scene.Save.PlayerNumber);
			Assert.Equal(7f, p.Health);
			Assert.Equal(2, p.InvID[0]);
			Assert.Equal(3, p.InvCount[0]);
			Assert.Equal(2, p.PlayTimeHours);
			Assert.Equal(5, p.PlayTimeMinutes);
			Assert.Equal(MainCharacter.GameDifficulty.Hard, p.difficulty);
			Assert.Equal(1, scene.Map.MapObjectsUnlocks[25]);
			Assert.Equal(scene.SavePoints[0].position.x + 5, scene.Claire.transform.position.x);
			Assert.True(scene.House.activeSelf);
			Assert.Equal(AudioManager.level.House, scene.Audio.Level);
			Assert.True(p.CanMove);
			AssertNoExceptions();
		}

		[Fact]
		public void RebindSetsKeysFromGuiEventsMouseButtonsAndControllerButtons()
		{
			Boot();
			MainMenu m = scene.MainMenu;
			scene.Click(10);
			// Click 10 opens the controls and 18 starts capturing the jump key.
			scene.Click(18);
			Engine.SendGuiEvent(new Event { type = EventType.KeyDown, keyCode = KeyCode.X });
			Engine.Step();
			Engine.Step();
			Assert.Equal(KeyCode.X, m.KeyJump);
			Assert.Equal("跳跃：X", Label(m.keyJump));

			scene.Click(20);
			Engine.Step();
			// Mouse buttons bind as keys, and the throw binding is shown on the keyUse label.
			TitleScene.Press(KeyCode.Mouse2);
			Assert.Equal(KeyCode.Mouse2, m.KeyThrow);
			Assert.Equal("使用/投掷： Mouse2", Label(m.keyUse));

			scene.Click(56);
			Engine.Step();
			// A controller button press sets Controller_Jump and ends capture at once.
			TitleScene.Press(KeyCode.JoystickButton3);
			Assert.Equal(KeyCode.JoystickButton3, m.Controller_Jump);
			Assert.False(m.CheckingKey);
			scene.Click(58);
			Engine.Step();
			TitleScene.Press(KeyCode.JoystickButton5);
			scene.Click(66);
			Engine.Step();
			// The controller labels and the ControllerJump string only appear after click 66.
			Assert.Equal("JoystickButton3", m.ControllerJump);
			Assert.Equal("跳跃：JoystickButton3", Label(m.controlJump));
			Assert.Equal("使用/投掷： JoystickButton5", Label(m.controlUse));
			AssertNoExceptions();
		}

		[Fact]
		public void VideoOptionsToggleResizeSaveAndSetBrightness()
		{
			Boot();
			MainMenu m = scene.MainMenu;
			scene.Click(3);
			scene.Click(8);
			scene.Click(69);
			scene.Click(70);
			Assert.Contains("1024x 768", m.ResPopupList.GetComponent<UIPopupList>().items);
			// The test sets the popup's chosen text directly, and click 72 applies that
			// resolution.
			m.ResLabel.GetComponent<UILabel>().text = "1024x 768"; // the popup's pick
			scene.Click(72);
			m.SliderBrightness.GetComponent<UISlider>().value = 0.5f;
			Engine.Step();
			Engine.Step();
			Assert.True(scene.VideoPanel.activeInHierarchy);
			Assert.Equal(" ", Label(m.ParticleEffectObject));
			Assert.Equal("X", Label(m.WindowObject));
			Assert.Equal(1024, Screen.width);
			Assert.Equal(768, Screen.height);
			Assert.False(Screen.fullScreen);
			Assert.Equal(0.015f, scene.MainLight.GetComponent<Light>().intensity, 5);
			Assert.Equal("50%", Label(m.BrightnessObject));
			// Click 73 writes the video toggles to PlayerPrefs as 1.
			scene.Click(73);
			Engine.Step();
			Assert.Equal(1, PlayerPrefs.GetInt("Particles"));
			Assert.Equal(1, PlayerPrefs.GetInt("WindowedMode"));

			// The next launch restores the saved size in the saved mode.
			Boot();
			// The saved size and windowed mode are reapplied at the next boot.
			Assert.Equal(new[] { 1024, 768 }, new[] { Screen.width, Screen.height });
			Assert.False(Screen.fullScreen);
			AssertNoExceptions();
		}

		[Fact]
		public void SoundSlidersSetVolumesLabelsAndMenuMusic()
		{
			Boot();
			MainMenu m = scene.MainMenu;
			scene.Click(3);
			scene.Click(9);
			m.SliderMaster.GetComponent<UISlider>().value = 0.5f;
			m.SliderMusic.GetComponent<UISlider>().value = 0.4f;
			m.SliderSFX.GetComponent<UISlider>().value = 0.2f;
			Engine.Step();
			Assert.True(scene.SoundPanel.activeInHierarchy);
			Assert.Equal(0.5f, m.MasterVolume);
			Assert.Equal(0.4f, m.MusicVolume);
			Assert.Equal(0.2f, m.SFXVolume);
			Assert.Equal("50%", Label(m.MasterVolumeText));
			Assert.Equal("40%", Label(m.MusicVolumeText));
			Assert.Equal("20%", Label(m.SFXVolumeText));
			// Master 0.5 and music 0.4 put the menu player at 0.5 * 0.4 * 0.25 = 0.05.
			Assert.Equal(0.05f, scene.Audio.MainMenuPlayer.volume, 5);
			AssertNoExceptions();
		}

		[Fact]
		public void QuitAndReturnToTheTitle()
		{
			Boot();
			scene.NewGame(5);
			// Click 35 in game requests the level again, and after the reload the player is back
			// at the main menu.
			scene.Click(35);
			Assert.Equal("Game", Application.LevelRequested);
			Boot();
			Assert.True(scene.Title.activeInHierarchy);
			Assert.Equal(MainCharacter.CurrentMenu.MainMenu, scene.Player.currentMenu);
			scene.Click(4);
			Assert.True(Application.QuitRequested);
			AssertNoExceptions();
		}

		// --- the rules they rest on ---

		[Fact]
		public void SaveChoiceTwoNeedsASlotAndChoiceOneKeepsTheCurrentSlot()
		{
			Boot();
			scene.NewGame(5);
			SavePoint(0);
			// With no slot yet, the second answer is blank, and Alpha2 neither saves nor ends the
			// SaveGame scene.
			Assert.Equal("", Label(scene.Cutscene.DialogueOption2));
			TitleScene.Press(KeyCode.Alpha2);
			Assert.Equal(0, PlayerPrefs.GetInt("HighestNumber"));
			Assert.Equal(Cutscene.CutsceneNumber.SaveGame, scene.Cutscene.cutsceneNumber);
			TitleScene.Press(KeyCode.Alpha1);
			Assert.Equal(1, PlayerPrefs.GetInt("PlayerNumber"));
			SavePoint(1);
			TitleScene.Press(KeyCode.Alpha2);
			Assert.Equal(2, PlayerPrefs.GetInt("HighestNumber"));
			SavePoint(3);
			// Answer 1 saves into the current slot, which is slot 2 after the last new slot, so no
			// slot 3 appears.
			TitleScene.Press(KeyCode.Alpha1);
			Assert.Equal("医院，小儿科", PlayerPrefs.GetString("2SaveLocation"));
			Assert.Equal(2, PlayerPrefs.GetInt("HighestNumber"));
			Assert.False(PlayerPrefs.HasKey("3SaveLocation"));
			AssertNoExceptions();
		}

		[Fact]
		public void HighestNumberOnlyGrows()
		{
			SaveTwoSlots();
			ReturnAndLoad(74);
			SavePoint(0);
			// Saving into loaded slot 1 sets PlayerNumber 1 but leaves HighestNumber at 2.
			TitleScene.Press(KeyCode.Alpha1);
			Assert.Equal(1, PlayerPrefs.GetInt("PlayerNumber"));
			Assert.Equal(2, PlayerPrefs.GetInt("HighestNumber"));
			AssertNoExceptions();
		}

		[Fact]
		public void PreviousPageOfTheLoadRowsStopsAtTheFirstSlot()
		{
			Boot();
			scene.NewGame(5);
			SavePoint(0);
			TitleScene.Press(KeyCode.Alpha1);
			Boot();
			scene.Click(2);
			scene.Click(32);
			// Paging back at the first slot leaves MenuInt at 1.
			scene.Click(32);
			Assert.Equal(1, scene.Save.MenuInt);
			AssertNoExceptions();
		}

		[Fact]
		public void ANewSaveAfterLoadingAnOlderSlotTakesTheNextSlot()
		{
			SaveTwoSlots();
			ReturnAndLoad(74);
			SavePoint(3);
			// After loading slot 1, a new save takes HighestNumber + 1 = 3, and slots 1 and 2 keep
			// their locations.
			TitleScene.Press(KeyCode.Alpha2);
			Assert.Equal(new[] { 3, 3, 3 }, new[] { scene.Save.PlayerNumber, PlayerPrefs.GetInt("PlayerNumber"), PlayerPrefs.GetInt("HighestNumber") });
			Assert.Equal(new[] { "保存测试", "医院，", "医院，小儿科" }, new[] { PlayerPrefs.GetString("1SaveLocation"), PlayerPrefs.GetString("2SaveLocation"), PlayerPrefs.GetString("3SaveLocation") });
			AssertNoExceptions();
		}

		[Fact]
		public void LoadLevelTurnsOnTheSavePointsLevelsAndDog()
		{
			Boot();
			scene.NewGame(5);
			SavePoint(2);
			TitleScene.Press(KeyCode.Alpha1);
			SavePoint(5);
			TitleScene.Press(KeyCode.Alpha2);

			ReturnAndLoad(74);
			// Save point 2 turns on Levels[4], SubLevels[0] and the dog, placed 1 unit right of
			// Claire, and selects Hospital1 music.
			Assert.True(scene.Levels[4].activeSelf);
			Assert.True(scene.SubLevels[0].activeSelf);
			Assert.True(scene.Dog.activeSelf);
			Assert.Equal(scene.Claire.transform.position.x + 1, scene.Dog.transform.position.x);
			Assert.Equal(AudioManager.level.Hospital1, scene.Audio.Level);

			// Save point 5 has no branch: only its own level comes on, and the music area stays.
			ReturnAndLoad(25);
			Assert.True(scene.Levels[4].activeSelf);
			Assert.False(scene.SubLevels[0].activeSelf);
			Assert.False(scene.Dog.activeSelf);
			Assert.Equal(scene.SavePoints[5].position.x + 5, scene.Claire.transform.position.x);
			// Save point 5 leaves the audio level at MainMenu, as it was at the title.
			Assert.Equal(AudioManager.level.MainMenu, scene.Audio.Level);
			AssertNoExceptions();
		}

		[Fact]
		public void StoredControlsAreReadOnlyWithControlsSetOne()
		{
			// ControlsSet 2 makes boot and load ignore the stored keys and leaves the flag as it
			// is.
			PlayerPrefs.SetInt("ControlsSet", 2);
			PlayerPrefs.SetString("Key_Jump", "J");
			PlayerPrefs.SetInt("HighestNumber", 1);
			Boot();
			Assert.Equal("", scene.MainMenu.Key_Jump);
			scene.Click(2);
			scene.Click(74);
			Engine.Run(2f);
			Assert.Equal(1, scene.Save.PlayerNumber);
			Assert.Equal("", scene.MainMenu.Key_Jump);
			Assert.Equal(2, PlayerPrefs.GetInt("ControlsSet"));

			PlayerPrefs.SetInt("ControlsSet", 1);
			Boot();
			Assert.Equal("J", scene.MainMenu.Key_Jump);
			AssertNoExceptions();
		}

		[Fact]
		public void CheckKeyCapturesOnlyOnEveryOtherFrame()
		{
			Boot();
			MainMenu m = scene.MainMenu;
			scene.Click(20);
			TitleScene.Press(KeyCode.Mouse2);
			// The press on the same frame as the click is not taken, so the throw key stays Mouse1
			// and capture stays on.
			Assert.Equal(KeyCode.Mouse1, m.KeyThrow);
			Assert.True(m.CheckingKey);
			Assert.True(m.CheckKeyText.activeSelf);
			Engine.Step();
			TitleScene.Press(KeyCode.Mouse2);
			// After one step the next press is captured, and capture and its prompt turn off.
			Assert.Equal(KeyCode.Mouse2, m.KeyThrow);
			Assert.Equal("Mouse2", m.Key_Throw);
			Assert.False(m.CheckingKey);
			Assert.False(m.CheckKeyText.activeSelf);
			AssertNoExceptions();
		}

		[Fact]
		public void ArrowHoverMovesItsVolumeWhileMouseHeld()
		{
			var menuObject = new GameObject("Menu");
			// The menu object is inactive, so only the arrow changes MasterVolume here.
			menuObject.SetActive(false);
			var menu = menuObject.AddComponent<MainMenu>();
			menu.MasterVolume = 0.5f;
			var arrowObject = new GameObject("Arrow");
			arrowObject.AddComponent<Renderer>();
			var arrow = arrowObject.AddComponent<ArrowHover>();
			arrow.ID = 4;
			arrow.mainMenu = menu.gameObject;

			arrowObject.SendMessage("OnMouseEnter");
			Assert.Equal(Color.yellow, arrowObject.renderer.material.color);
			Input.SetKey(KeyCode.Mouse0, true);
			Engine.Run(1f, 0.1f);
			// While hovered with Mouse0 held, arrow 4 raises MasterVolume by 0.3 a second: ten 0.1
			// s steps take 0.5 to 0.8.
			Assert.Equal(0.8f, menu.MasterVolume, 3);

			arrowObject.SendMessage("OnMouseExit");
			Assert.Equal(Color.white, arrowObject.renderer.material.color);
			Engine.Run(1f, 0.1f);
			// Once the pointer leaves, holding the button no longer moves the volume.
			Assert.Equal(0.8f, menu.MasterVolume, 3);
			AssertNoExceptions();
		}
	}
}
