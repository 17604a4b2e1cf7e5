/*
 * A held left click on this hovered object lowers or raises one of MainMenu's volumes, chosen by
 * ID, and hovering tints the object yellow.
 */
using UnityEngine;

public class ArrowHover : MonoBehaviour {
	
	public int ID;
	public GameObject mainMenu;
	bool Hover;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnMouseEnter()
	{	
		Debug.Log("Mouse entering");
		renderer.material.color = Color.yellow;
		Hover = true;
   	}
	
	void OnMouseDown()
	{
  	}
	
	void OnMouseExit()
	{
		renderer.material.color = Color.white;
		Hover = false;
	}
	
	void Update()
	{
		// Hover comes from the mouse enter and exit callbacks, so holding the button only counts
		// while the pointer is over the object.
		if(Hover == true && Input.GetKey(KeyCode.Mouse0))
		{
			if(ID == 3)
			{	
				// IDs 3, 5 and 7 lower a volume and IDs 4, 6 and 8 raise one, each by 0.30 per
				// second held.
				mainMenu.GetComponent<MainMenu>().MasterVolume -=0.30f*Time.deltaTime;
			}
			
			if(ID == 4)
			{	
				mainMenu.GetComponent<MainMenu>().MasterVolume +=0.30f*Time.deltaTime;
			}
			
			if(ID == 5)
			{	
				mainMenu.GetComponent<MainMenu>().MusicVolume -=0.30f*Time.deltaTime;
			}
			
			if(ID == 6)
			{	
				mainMenu.GetComponent<MainMenu>().MusicVolume +=0.30f*Time.deltaTime;
			}
			
			if(ID == 7)
			{	
				mainMenu.GetComponent<MainMenu>().SFXVolume -=0.30f*Time.deltaTime;
			}
			
			if(ID == 8)
			{	
				mainMenu.GetComponent<MainMenu>().SFXVolume +=0.30f*Time.deltaTime;
			}
		}			
	}
}
