using UnityEngine;

/// <summary>
/// Trigger zone that runs one dialogue and disables itself after the last line.
/// </summary>
public class DialogueCollider : MonoBehaviour {

	public bool StartDialogue;

	public bool DialogueLoaded;

	public int DialogueID;

	public int DialogueEnd;

	public int LastDialogueID;

	public int DialogueChoice;

	public bool IsDialogueOption;

	public GameObject Claire;

	public TextMesh DialogueText;
	
	public TextMesh Option1;
	
	public TextMesh Option2;
	
	public TextMesh Option3;

	// This zone's lines, one per DialogueID, and the three answers shown while IsDialogueOption.
	public string[] DialogueLines;

	public string[] DialogueOptions;

	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {


	}

	

	void OnTriggerEnter(Collider other){ //This code will start the dialogue if anyone with the tag player walks into this object.

		if (other.CompareTag ("Player") && StartDialogue == false) { //if a player character comes in contact with the object while the dialogue is not being read, do stuff....

			StartDialogue = true; //This declare that the dialogue is about to be read.

			Claire = other.gameObject;


			}

		}


	void Update () {

		if (Claire != null) { //if we are playable then we can get access to the dialogues...this is because main menu doesn't allow you to run around.

			DialogueText = Claire.GetComponent<MainCharacter>().DialogueText;

			Option1 = Claire.GetComponent<MainCharacter>().Option1;

			Option2 = Claire.GetComponent<MainCharacter>().Option2;

			Option3 = Claire.GetComponent<MainCharacter>().Option3;

	

		}


		if(StartDialogue && DialogueLoaded == false){


			LoadDialogue();

			DialogueLoaded = true;


		}



		// E only advances while no choice is pending, so a choice must be made before moving on.
		if((StartDialogue && Input.GetKeyDown(KeyCode.E) && IsDialogueOption == false)){ //if dialogue has began, no choice is pending and the player has pressed the button, then...


			DialogueID ++;

		}

		// Loads at most once per change of DialogueID, since LastDialogueID holds the previous
		// frame's value.
		if(DialogueID > LastDialogueID && DialogueID <= DialogueEnd){

			LoadDialogue();



		}

		if(DialogueID > DialogueEnd){

			CloseDialogue();

			gameObject.SetActive(false);
		}






		if (IsDialogueOption == true) {


			// Keys 1 to 3 pick a choice and clear the pending flag, letting E advance again.
			if (Input.GetKeyDown (KeyCode.Alpha1)) {

				DialogueChoice = 1;

				IsDialogueOption = false;

			} else if (Input.GetKeyDown (KeyCode.Alpha2)) {

				DialogueChoice = 2;

				IsDialogueOption = false;
			
			} else if (Input.GetKeyDown (KeyCode.Alpha3)) {

				DialogueChoice = 3;

				IsDialogueOption = false;
			
			}


		
		}

		// Must stay last so the check above compares against the previous frame.
		LastDialogueID = DialogueID;

	}

	void CloseDialogue()
	{

		DialogueText.text = string.Empty;
		Option1.text = string.Empty;
		Option2.text = string.Empty;
		Option3.text = string.Empty;
		


	}


	void LoadDialogue()
	{
		DialogueText.text = DialogueLines[DialogueID];
		if (IsDialogueOption) {
			Option1.text = DialogueOptions[0];
			Option2.text = DialogueOptions[1];
			Option3.text = DialogueOptions[2];
		}
	}


}
