/*
 * Drives one main-menu entry by its HoverID. Hovering tints it yellow and shows a text for IDs 2
 * to 4, and leaving restores white and clears the text. Clicking switches menu panels or quits.
 */
using UnityEngine;

public class MenuHover : MonoBehaviour {
	
	public int HoverID;
	public GameObject DifficultyObject;
	public GameObject OptionsObject;
	public GameObject LoadObject;
	public GameObject VideoObject;
	public GameObject AudioObject;
	public GameObject ControlObject;
	public GameObject mainMenu;
	public TextMesh MenuText;
	public GameObject Claire;
	public GameObject Frame;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseEnter () {
		renderer.material.color = Color.yellow;
		// IDs 2 to 4 each get a fixed description; every other ID blanks the shared text, so
		// entries without a description never leave stale text behind.
		if (HoverID == 2){
			MenuText.text = "正常: 标准模式。";
		}
		else if (HoverID == 3){
			MenuText.text = "困难: 敌人较难对付。物品效果较差。";
		}
		else if (HoverID == 4){
			MenuText.text = "噩梦: 敌人极难对付。生命减少。物品非常稀少。";
		}
		else{
			MenuText.text = string.Empty;
		}
	}
	
	void OnMouseExit () {
		MenuText.text = string.Empty;	
		renderer.material.color = Color.white;
	}
	
	/// <summary>
	/// Hides the whole main menu hierarchy and enables the Cutscene component on Claire.
	/// </summary>
	void StartGame(){
		mainMenu.SetActiveRecursively (false);
		Claire.GetComponent<Cutscene>().enabled = true;
	}
	
	
	void LoadGame(){
		
	}
	
	void OnMouseDown () {
		
		// IDs 1, 5 and 9 each show one of the difficulty, load and options panels and hide the
		// other two. IDs 6 to 8 show a sub-panel without hiding anything. ID 10 quits, and any
		// other ID does nothing.
		if (HoverID == 1){
			DifficultyObject.SetActive (true);
			LoadObject.SetActiveRecursively (false);
			OptionsObject.SetActiveRecursively (false);	
		}
		else if (HoverID == 5){
			DifficultyObject.SetActive (false);
			LoadObject.SetActiveRecursively (true);
			OptionsObject.SetActiveRecursively (false);	
		}
		else if (HoverID == 6){
			VideoObject.SetActiveRecursively (true);
		}
		else if (HoverID == 7){
			AudioObject.SetActiveRecursively (true);
		}
		else if (HoverID == 8){
			ControlObject.SetActiveRecursively (true);
		}
		else if (HoverID == 9){
			DifficultyObject.SetActive (false);
			LoadObject.SetActiveRecursively (false);
			OptionsObject.SetActiveRecursively (true);	
		}
		else if (HoverID == 10){
			Application.Quit();
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
