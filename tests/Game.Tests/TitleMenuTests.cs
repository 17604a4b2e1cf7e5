using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TitleMenuTests : GameTest
	{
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
			AssertNoExceptions();
		}

		[Fact]
		public void ArrowHoverMovesItsVolumeWhileMouseHeld()
		{
			var menuObject = new GameObject("Menu");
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
			Assert.Equal(0.8f, menu.MasterVolume, 3);

			arrowObject.SendMessage("OnMouseExit");
			Assert.Equal(Color.white, arrowObject.renderer.material.color);
			Engine.Run(1f, 0.1f);
			Assert.Equal(0.8f, menu.MasterVolume, 3);
			AssertNoExceptions();
		}
	}
}
