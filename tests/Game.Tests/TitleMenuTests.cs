using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TitleMenuTests : GameTest
	{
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
