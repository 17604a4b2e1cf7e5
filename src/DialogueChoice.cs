/*
 * Makes one on-screen dialogue option selectable by mouse or number key. Hovering writes its
 * DialogueInt into the shared DialogueChoiceID and leaving resets it to 0; each frame while the
 * Cutscene shows options, the hovered option is drawn yellow and the others white. Clicking, or
 * pressing the key 1 to 3 matching DialogueInt, writes that number into Cutscene.DialogueSelected.
 */
using UnityEngine;

public class DialogueChoice : MonoBehaviour {

	public GameObject Player;
	public int DialogueInt;
	
	public bool MouseHover, DialogueOption;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseEnter() {
		MouseHover = true;
		Player.GetComponent<MainCharacter>().main.DialogueChoiceID = DialogueInt;
	}
	
	void OnMouseExit() {
		MouseHover = false;
		Player.GetComponent<MainCharacter>().main.DialogueChoiceID = 0;
	}
	
	void OnMouseDown() {
		if(DialogueInt == 1) {
			Player.GetComponent<Cutscene>().DialogueSelected = 1;
		}
		
		if(DialogueInt == 2) {
			Player.GetComponent<Cutscene>().DialogueSelected = 2;			
		}
		
		if(DialogueInt == 3) {
			Player.GetComponent<Cutscene>().DialogueSelected = 3;
		}
	}

	// Update is called once per frame
	void Update () {
		if(!Player.GetComponent<Cutscene>().DialogueOption) {
			DialogueOption = false;
		}
		if(Player.GetComponent<Cutscene>().DialogueOption) {
			DialogueOption = true;
			if(MouseHover) {
				renderer.material.color = Color.yellow;
			}
			if(!MouseHover) {
				renderer.material.color = Color.white;
			}
			// MouseHover is rewritten from the shared ID after the color is set, so the highlight
			// follows it one frame later and only the option whose DialogueInt matches stays
			// hovered.
			if(Player.GetComponent<MainCharacter>().main.DialogueChoiceID == DialogueInt) {
				MouseHover = true;
			}
			if(Player.GetComponent<MainCharacter>().main.DialogueChoiceID != DialogueInt) {
				MouseHover = false;
			}
			
			
			
			if(DialogueInt == 1 && Input.GetKeyDown(KeyCode.Alpha1)) {
				Player.GetComponent<Cutscene>().DialogueSelected = 1;
			}
			
			if(DialogueInt == 2 && Input.GetKeyDown(KeyCode.Alpha2)) {
				Player.GetComponent<Cutscene>().DialogueSelected = 2;
			}
			
			if(DialogueInt == 3 && Input.GetKeyDown(KeyCode.Alpha3)) {
				Player.GetComponent<Cutscene>().DialogueSelected = 3;
			}
		}
	}
}
