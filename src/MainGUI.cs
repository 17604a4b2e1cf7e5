using UnityEngine;

public class MainGUI : MonoBehaviour {
	
	void OnGUI()
	{
		if(this.GetComponent<MainCharacter>().Dragging)
		{
			// GUI y runs downward while mousePosition y runs upward, hence the flip. The square is
			// an eighth of the screen width.
			GUI.DrawTexture(new Rect(Input.mousePosition.x-30, Screen.height-Input.mousePosition.y-12, Screen.width/8f, Screen.width/8f), this.GetComponent<MainCharacter>().DragItemTexture);
		}
		
		if(this.GetComponent<MainCharacter>().MainMenuData.GetComponent<MainMenu>().CheckingKey)
		{
			// Any key event with a real key code is stored while CheckingKey is set.
			Event e = Event.current;
            if(e.isKey)
            {
				if(e.keyCode!=KeyCode.None)
				{
					this.GetComponent<MainCharacter>().MainMenuData.GetComponent<MainMenu>().KeyPressed = e.keyCode;
				}
            }
		}
		
		else if(!this.GetComponent<MainCharacter>().Dragging)
		{
			// Disables itself once CheckingKey is false and no item is dragged; MainCharacter
			// enables it again when either is set.
			this.enabled = false;
		}
	}
}
