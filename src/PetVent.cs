/*
 * Runs a vent search with the dog. When the player comes within OpenDistance, pressing E starts
 * the event; for the first vent, simply arriving starts it. Starting sends Anubis's Dog to this
 * vent and shows EventObject. VentTimer then counts down in Update, and at zero EndEvent brings
 * the dog back at the vent, shows the find text and turns the component off.
 */
using UnityEngine;

public class PetVent : MonoBehaviour {

	public GameObject Player;
	public GameObject Anubis; // Dog
	public float VentTimer;
	public float PlayerDistance;
	public float OpenDistance = 3.0f;
	public bool EventStarted;
	public GameObject EventObject;
	public bool FirstVent;
	void Awake () {

		// This overrides any Inspector value, so the open range is always 3 units.
		OpenDistance = 3.0f;
	
		if ( Player == null ) {
			Player = GameObject.FindGameObjectWithTag("Player");
		}
	
	
	}
	
	// Use this for initialization
	void Start () {
	
	
	}
	

	void StartEvent( ) {
		Anubis.GetComponent<Dog>().Vent = this.gameObject;
		Anubis.GetComponent<Dog>().state = Dog.State.MoveToVent;
		
		EventStarted = true;
		
		EventObject.SetActive(true);
	
	}

	void EndEvent() {
		var VentX = transform.position.x;
		// Only x comes from the vent; the dog keeps its own height and depth.
		Anubis.transform.position = new Vector3( VentX, Anubis.transform.position.y, Anubis.transform.position.z);
		Anubis.SetActive(true);
		Anubis.GetComponent<Dog>().state = Dog.State.Idle;
		
		// The first vent grants the crowbar, while any other vent only reports a find.
		if ( FirstVent) {
			Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：一个铁橇！";
			Player.GetComponent<Cutscene>().StartTimer();
			Player.GetComponent<MainCharacter>().HasCrowbar = true;
			
			Player.GetComponent<Cutscene>().DialogueTimer += 3.0f;
		}
		
		if (!FirstVent) {
			Player.GetComponent<Cutscene>().DialogueText.text = "找到一个物品！";
			Player.GetComponent<Cutscene>().StartTimer();
		
			
			Player.GetComponent<Cutscene>().DialogueTimer += 3.0f;
		}
		// The vent is used up: Update stops, so the event ends once and its line clears.
		enabled = false;
	}

	// Update is called once per frame
	void Update () {
		
		if ( EventStarted) {
		
			// The countdown runs only after StartEvent. Clamping caps it, so an Inspector value of
			// 100 drops to 30 on the first frame.
			VentTimer = Mathf.Clamp( VentTimer - Time.deltaTime, 0.0f, 30.0f);
			
			if ( VentTimer <= 0 ) {
				EndEvent();
			}
		
		}
		
		PlayerDistance = Vector3.Distance( transform.position, Player.transform.position );
		
		if ( PlayerDistance <= OpenDistance && !EventStarted ) {
		
		if (!FirstVent)
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
	
			
			
			if ( Input.GetKeyDown( KeyCode.E) || FirstVent) {
				StartEvent();
			}
			
			if ( FirstVent) {
			Player.GetComponent<Cutscene>().DialogueText.text = "克莱尔：安努，你去哪里?.";
			Player.GetComponent<Cutscene>().StartTimer();
			
			Player.GetComponent<Cutscene>().DialogueTimer += 3.0f;
			}
		

		}
		
		// The prompt is hidden between OpenDistance and 10 units, or once the event has begun;
		// beyond 10 units this vent leaves it alone.
		if ( PlayerDistance > OpenDistance && PlayerDistance <= 10 || EventStarted ) {
			Player.GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(false);
		}
		
	}
}
