/*
 * Plays the game's scripted story scenes. cutsceneNumber picks the scene and DialogueNumber the
 * step within it. While CutsceneRunning or PhoneTrigger is set, Update calls CheckDialogue every
 * frame. CheckDialogue writes the step's line into DialogueText and switches level objects,
 * sounds, camera effects and the player's state. A step moves on when its timer runs out (Timed),
 * on Space, click or controller accept, on a menu choice read by dialogueOptions, or when the step
 * itself changes DialogueNumber. animateText types each line into animateString, and EndCutscene
 * records the scene in SaveData and resets the shared dialogue state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The component works with SaveData, MainCharacter, ClaireAnim, Map and an AudioReverbZone found
/// on its own GameObject. It reaches the player both through those lookups and through the Claire
/// reference.
/// </summary>
public class Cutscene : MonoBehaviour {
	
	/// <summary>
	/// Each member's integer value is the slot EndCutscene writes in SaveData.Cutscenes, with None
	/// at 0. Adding a member anywhere but the end moves the slot of every member after it.
	/// </summary>
	public enum CutsceneNumber { None, DisableFlashlight, SaveGame, InBed, AfterDrag, EthanDoor, Downstairs, 
		ParentBedroom, Basement, Hospital_Awake, Hospital_Hallway, Hospital_Call1, Hospital_Elevator1, Hospital_Coffee, Hospital_Elevator2, Hospital_Elevator3, 
		Hospital_Elevator4, Hospital_Elevator5, Hospital_Elevator6, Hospital_Call2, Hospital_ICU, Hospital_ICU2, Hospital_EREnd, 
		Hospital_Basement, Hospital_End, Hospital_ShadowBlockage, Hospital_Flashlight, Hospital_Pediatrics1, Hospital_Pediatrics2, 
		Hospital_Stairs, ElevatorEnd, Hospital_PediatricsDoctor, Hospital_Cafeteria, Hospital_Strapped, Hospital_Call3, Hospital_Glower1, ShelterStart, ShelterMid, ShelterCages, ShelterEnd, Infirmary, 
		SchoolStart, ShadowBlockage, Lighter, Purgatory1, Glower1, Statue1, PrincipalOffice, Statue2, Library, ChemistryRoom
		, Stairwell, Roof, GymCloset, SchoolBasement, Elevator};
	/// <summary>
	/// The active scene. CheckDialogue switches on it, scenes chain by assigning the next one, and
	/// EndCutscene and some closing steps set it back to None.
	/// </summary>
	public CutsceneNumber cutsceneNumber;
	public GameObject SaveSound;
	public bool ShowDialogueHUD;
	public bool AnimateText;
	public string TextString;
	public TextMesh animateString;
	/// <summary>
	/// Count of TextString characters already copied into animateString; it drops back to 0
	/// whenever DialogueText holds a new line.
	/// </summary>
	private int textInt;
	/// <summary>
	/// Scales how fast Update drains CutsceneTimer. Hospital_Awake sets it to 0.75 and nothing in
	/// this class sets it back, so later timed steps take 3.5 / 0.75 ≈ 4.67 seconds instead of 3.5.
	/// </summary>
	public float DialogueSpeedModifier = 1.0f;
	/// <summary>
	/// Step within the current scene. It rises by 1 on input or when the timer runs out. Scenes
	/// also assign it directly to skip steps, to jump to an answer branch, or to start a chained
	/// scene at 0 or at a negative step.
	/// </summary>
	public int DialogueNumber;
	/// <summary>
	/// The previous frame's DialogueNumber; Update compares the two to detect a step change.
	/// </summary>
	public int OldDialogueNumber;
	/// <summary>
	/// While this is true, or while PhoneTrigger is set, Update calls CheckDialogue every frame and
	/// takes input to advance. Clearing it freezes the scene at its current step with its line
	/// still set.
	/// </summary>
	public bool CutsceneRunning;
	/// <summary>
	/// Guards the light-pop sound in InBed step 11. This class only ever clears it, so that sound
	/// spawns at most once for the life of this component.
	/// </summary>
	private bool LightPop = true;
	/// <summary>
	/// DialogueTextLength is refreshed every frame from DialogueText and sets the HUD offset.
	/// DialogueSelected holds the chosen menu option, 1 to 3, or 0 for none.
	/// </summary>
	public int DialogueTextLength, DialogueSelected;
	/// <summary>
	/// Countdown for a line shown outside a scene. StartTimer sets it to 3, and Update clamps it to
	/// 0..6 and blanks DialogueText when it reaches 0.
	/// </summary>
	public float DialogueTimer;
	/// <summary>
	/// When true, the step advances as CutsceneTimer runs out and player input no longer advances
	/// it. Update also does not switch the dialogue HUD on during such steps.
	/// </summary>
	public bool Timed;
	public bool MoveRequired;
	/// <summary>
	/// Keeps Update running the current scene even without CutsceneRunning and places the interact
	/// prompt above this object every frame. It also stops Space and click from advancing.
	/// Hospital_Call2 uses it for the ringing phone.
	/// </summary>
	public bool PhoneTrigger;
	/// <summary>
	/// True while the three-option menu is up. dialogueOptions then reads keys 1 to 3 into
	/// DialogueSelected, and input advancing is blocked until a scene clears the flag.
	/// </summary>
	public bool DialogueOption;
	/// <summary>
	/// Set by StartTimer; Update clears it, along with the text, once DialogueTimer runs out.
	/// </summary>
	public bool OtherDialogue;
	private float DialogueDelay;
	public GameObject map;
	public GameObject DialogueHUD;
	/// <summary>
	/// One-shot guard for sounds inside a step whose code runs every frame. Update resets it to
	/// false on every step change, so each guarded sound plays once per step.
	/// </summary>
	public bool CutsceneAudioTriggered;
	/// <summary>
	/// When set above 0, Update counts it down and blanks TutorialText on the frame it reaches 0 or
	/// below.
	/// </summary>
	public float TutorialTextTimer;
	public TextMesh TutorialText;
	/// <summary>
	/// Seconds left in the current timed step. Update drains it at DialogueSpeedModifier per second
	/// and resets it to 3.5 on each timed advance. Some steps add to it or take from it to stretch
	/// or shorten themselves.
	/// </summary>
	public float CutsceneTimer;
	public GameObject Claire, Anubis, AnubisWoof, AnubisScare;
	public TextMesh DialogueText, Dialogue, UnderText;
	public GameObject DialogueOption1, DialogueOption2, DialogueOption3;
	/// <summary>
	/// FadeTimer is how long the alpha fade keeps running, FadeSpeed its signed rate per second,
	/// and DialogueTextAlpha the faded value, kept in 0..1.
	/// </summary>
	public float FadeTimer, DialogueTextAlpha, FadeSpeed;
	public List <int> DialogueChoices;
	public GameObject Blackscreen, GummieBearTrack, StartCricket, FirstLight, ClaireDoor;
	public GameObject DragObject;
	/// <summary>
	/// Update shows DragObject once this reaches 0 or less, then sets it to 100 so the same check
	/// doesn't fire again on the next frame.
	/// </summary>
	public int DragNumber = 3;
	public GameObject SFXLightPop, ClaireInBed, ClaireBedroomDoor, ClaireSingleDoor, ClaireRoomShadow, ClaireShadowParticle, CinematicDust;
	public GameObject EthanDoorObject;
	public GameObject HallLight, HallGlow1, HallGlow2;
	public GameObject BasementDrag, BasementShadow;
	public Material ClairePhone;
	public GameObject ClaireHospitalChair;
	public Material ClaireChair2, ClaireChair3, ClaireChair4;
	public GameObject ElevatorTrigger0, ElevatorTrigger1, ElevatorTrigger2, ElevatorTrigger3,
	ElevatorTrigger4, ElevatorTrigger5, ElevatorCrash;
	public GameObject ElevatorRooms, SurgeryTeleport;
	public GameObject ElevatorEndLights, ElevatorLightSFX;
	public GameObject UpArrowGlow, DownArrowGlow;
	public GameObject Hospital_ElevatorLoop, Hospital_ElevatorDing, Hospital_ElevatorLight, Hospital_ElevatorHands, 
	Hospital_ElevatorShake1, Hospital_ElevatorShake2, Hospital_ElevatorScare1, Hospital_ElevatorScare2, Hospital_ElevatorGroan;
	public GameObject Hospital_Surgery, Hospital_StrappedSound, Hospital_StrappedSound2, Hospital_ShadowPerson1, 
	Hospital_ShadowPerson2, Hospital_ShadowPerson3, Hospital_ShadowPerson4, Hospital_SurgeryStraps, Hospital_SurgeryClaire1,
	Hospital_SurgeryClaire2, Hospital_SurgeryClaire3;
	public GameObject Hospital_ShadowDust1, Hospital_ShadowDust2, Hospital_ShadowDust3, Hospital_ShadowDust4;
	public GameObject ShadowBlockage, ShelterTeleport;
	public AudioSource ShelterRumble;
	public GameObject PediatricTeleport, ClairePediatrics1, ClairePediatrics2, PediatricsVent;
	public GameObject DoctorVent1, DoctorVent2, HospitalStairsSound;
	public GameObject HospitalSoup1, HospitalSoup2, HospitalSoup3;
	public GameObject HospitalPicture1, HospitalPicture2;
	public GameObject HospitalEndClaire1, HospitalEndClaire2, HospitalEndClaire3, HospitalEndClaire4,
	HospitalEndClaire5, HospitalEndClaire6, HospitalEndClaire7, HospitalEndClaire8, HospitalEndClaire9,
	HospitalEndClaire10, HospitalEndClaire11, HospitalEndClaire12, HospitalEndClaire13;
	public GameObject HospitalEnd_HospitalRoom, HospitalEnd_ApartmentRoom, HospitalEnd_ApartmentRoom2;
	public GameObject HospitalWater, MotherTension1, MotherTension2, MotherTension3, CutsceneGlower1;
	public GameObject FirstHide, Hospital_ElevatorGraphic;
	public Material ElevatorOpen;
	public GameObject Hospital_BasementGroan;
	public GameObject InfirmaryClaire1, InfirmaryClaire2, ClaireSchoolStart, DogSchoolStart, PurgatoryObject;
	public Material ClaireWakeUp, DogSit;
	public GameObject ClaireChair;
	public GameObject StaticObject;
	public GameObject elevator;
	/// <summary>
	/// The floor the elevator was on when the Elevator scene last ran. It is read from
	/// Elevator.TeleportTo at the top of that case, before a choice changes TeleportTo.
	/// </summary>
	public int ElevatorLevel;
	public GameObject DoorMovementAudio, DoorBumpAudio, ClosetLastHit, DoorLockedAudio, DoorCreakAudio, DoorKnockAudio, DoorOpenAudio, BedAudio;
	public Material ClaireAwake, ClaireHiding, BedEmpty, DoorOpen;
	public float BonusPool;
	public GameObject DialogueObject, MainCamera;
	/// <summary>
	/// Volume given to the room shadow's AudioSource when it appears in InBed step 12.
	/// </summary>
	public float CinematicObjectVolume;
	/// <summary>
	/// Start and end local positions for the camera move driven by MoveCameraToZero; MoveEnd
	/// defaults to the origin.
	/// </summary>
	public Vector3 MoveEnd = new Vector3(0f, 0f, 0f), MoveStart;
	public bool MoveCameraToZero;
	/// <summary>
	/// moveSpeed is the Lerp fraction gained per second, so 0.1 gives a 10-second move; disMoved is
	/// the fraction covered so far.
	/// </summary>
	public float moveSpeed = 0.1f, disMoved;
	/// <summary>
	/// TriggerDialogueNumber selects which fixed line TriggerDialogue writes.
	/// </summary>
	public int TriggerDialogueNumber, ElevatorMoving;
	/// <summary>
	/// Clock for Hospital_Glower1. It is set to 1 at the start and runs down past 0, and negative
	/// ranges of it mark the scene's phases.
	/// </summary>
	public float CutsceneMoveTimer;
	/// <summary>
	/// Distance from this object to ClaireDoor, refreshed on every AfterDrag frame.
	/// </summary>
	public float ClaireDoorDistance;
	/// <summary>
	/// Music object that Hospital_Awake destroys in its setup step.
	/// </summary>
	public GameObject SpawnedMusic;
	
	/// <summary>
	/// Both flags start on, so lines are typed out and framed by the HUD. InBed's dream steps turn
	/// them off and its step 3 turns them back on.
	/// </summary>
	void Awake () {
		AnimateText = true;
		ShowDialogueHUD = true;
	}
	/// <summary>
	/// Runs one pass of the scene set in the inspector. A scene whose first step raises
	/// CutsceneRunning, such as InBed with DialogueNumber at -15, then keeps going from Update. Any
	/// other scene stays idle until something else starts it.
	/// </summary>
	void Start () {
		CheckDialogue();
	}
	/// <summary>
	/// Keeps the current DialogueText up for 3 seconds: Update's OtherDialogue block counts the
	/// timer down and blanks the text at 0.
	/// </summary>
	public void StartTimer() {
		DialogueTimer = 3;
		OtherDialogue = true;
	}
	/// <summary>
	/// Writes one fixed line into DialogueText for TriggerDialogueNumber 1 to 5 or 7 to 11; any
	/// other value leaves the text as it was. It neither starts a scene nor removes the line later;
	/// StartTimer can do the removal.
	/// </summary>
	public void TriggerDialogue() {
		if (TriggerDialogueNumber == 1)
			DialogueText.text = "克莱尔：爸！妈！";
		else if (TriggerDialogueNumber == 2)
			DialogueText.text = "克莱尔：父母的房间！";
		else if (TriggerDialogueNumber == 3)
			DialogueText.text = "克莱尔：他们人呢？";
		else if (TriggerDialogueNumber == 4)
			DialogueText.text = "克莱尔：...";
		else if (TriggerDialogueNumber == 5)
			DialogueText.text = "克莱尔：我没把衣服收好，结果惹妈妈生气了。";
		else if (TriggerDialogueNumber == 7)
			DialogueText.text = "克莱尔：爸爸的车不见了。";
		else if (TriggerDialogueNumber == 8)
			DialogueText.text = "克莱尔：北港，我的学校。";
		else if (TriggerDialogueNumber == 9)
			DialogueText.text = "克莱尔：北港麋鹿的雕像。怪吓人的。";
		else if (TriggerDialogueNumber == 10)
			DialogueText.text = "克莱尔：这地方空空如也。校长办公室在隔壁。";
		else if (TriggerDialogueNumber == 11)
			DialogueText.text = "克莱尔：我得找东西把这撬开，比如撬棍之类的。";
	}
	/// <summary>
	/// Typewriter effect. animateString gets up to three more characters of DialogueText per frame,
	/// so a 30-character line is fully shown after 10 frames, about 0.17 s at 60 fps.
	/// </summary>
	public void animateText() {
		if (AnimateText) {
			// Comparing against the last copied text detects a new line, even one set in the
			// middle of a reveal, and restarts the reveal from an empty string.
			if (TextString != DialogueText.text) {
				animateString.text = string.Empty;
				textInt = 0;
			}
			TextString = DialogueText.text;
			// There are three guarded appends rather than a loop. Each checks the length, so the
			// last frame of a line can add fewer than three: a 31-character line ends with ten
			// frames of 3 and one of 1.
			if(textInt < TextString.Length) {
				animateString.text += TextString[textInt++];
			}
			if(textInt < TextString.Length) {
				animateString.text += TextString[textInt++];
			}
			if(textInt < TextString.Length) {
				animateString.text += TextString[textInt++];
			}
		}
		else if (!AnimateText) {
			// With animation off the whole line appears at once; InBed's dream steps use this.
			animateString.text = DialogueText.text;
		}
	}
	/// <summary>
	/// Marks the scene finished in SaveData.Cutscenes, using the enum value as the index. It then
	/// blanks the line and all three option labels, resets the step, menu, running and timed state,
	/// and sets cutsceneNumber to None. A scene that closes by only clearing CutsceneRunning gets
	/// no such record.
	/// </summary>
	public void EndCutscene() {
		int toInteger = (int)cutsceneNumber;
		Debug.Log ("toInteger = "+toInteger);
		// For example, Hospital_Coffee has the value 13 and sets Cutscenes[13] to 1. The array
		// needs a slot for every member that reaches this method.
		GetComponent<SaveData>().Cutscenes[toInteger] = 1;
		DialogueText.text = string.Empty;
		DialogueOption1.GetComponent <UILabel> ().text = string.Empty; 
		DialogueOption2.GetComponent <UILabel> ().text = string.Empty; 
		DialogueOption3.GetComponent <UILabel> ().text = string.Empty; 
		DialogueOption = false;
		DialogueNumber = 0;
		CutsceneRunning = false;
		Timed = false;
		cutsceneNumber = Cutscene.CutsceneNumber.None;
	}
	/// <summary>
	/// Runs one frame of the active scene: each case tests DialogueNumber and applies that step.
	/// Because this runs every frame, a step's code repeats until the step changes, so one-shot
	/// actions either advance DialogueNumber at once or sit behind CutsceneAudioTriggered. Cases
	/// written as plain if-chains can pass through several self-advancing steps in a single call;
	/// else-if chains handle one step per call.
	/// </summary>
	void CheckDialogue() {
		switch (cutsceneNumber) {
		// Save menu. Step 1 shows the options and a choice acts at once and sets step 2. Step 2
		// closes the menu in the same call, because it is tested after the choices.
		case CutsceneNumber.SaveGame:
			if (DialogueNumber == 1) {
				CutsceneRunning = true;
				DialogueText.text = "克莱尔感到一阵平静。";
				// Labels are written only on the first frame of step 1; DialogueOption then stays
				// true and this block is skipped.
				if (!DialogueOption) {
					DialogueOption1.GetComponent <UILabel> ().text = "1.保存游戏";
					// Option 2, a new save slot, is offered only once a slot exists, meaning
					// HighestNumber is 1 or more.
					if(GetComponent<SaveData>().HighestNumber >= 1) {
						DialogueOption2.GetComponent <BoxCollider>().enabled = true;
						DialogueOption2.GetComponent <UILabel> ().text = "2.创建新存档。";
					}
					if(GetComponent<SaveData>().HighestNumber <= 0) {
						DialogueOption2.GetComponent <BoxCollider>().enabled = false;
						DialogueOption2.GetComponent <UILabel> ().text = string.Empty; 
					}
					DialogueOption3.GetComponent <UILabel> ().text = "3.退出。"; 
				}
				DialogueOption = true;
				GetComponent<MainCharacter>().CanMove = false;
			}
			// First save: with HighestNumber at 0 the game goes to slot 1 and HighestNumber
			// becomes 1 before DataSave runs. Otherwise it writes the current PlayerNumber slot.
			if (DialogueSelected == 1) {
				if(GetComponent<SaveData>().HighestNumber <= 0) {
					GetComponent<SaveData>().PlayerNumber = 1;
					GetComponent<SaveData>().HighestNumber = 1;
				}
				DialogueText.text = "正在保存游戏。";
				Debug.Log("正在保存当前数据。HighestNumber:"+GetComponent<SaveData>().HighestNumber+" PlayerNumber: "+GetComponent<SaveData>().PlayerNumber);
				GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().WhiteFade();
				GetComponent<SaveData>().DataSave();
				// The save sound spawns at Claire and is parented to this object, so it moves with
				// it.
				GameObject sfx = Instantiate (SaveSound, Claire.transform.position, Claire.transform.rotation)as GameObject;
				sfx.transform.parent = transform;
				DialogueNumber = 2;
				GetComponent<SaveData>().UpdateLoadData();
			}
			// Choice 2 acts only when a slot exists, so pressing 2 with no save does nothing and
			// the menu stays open. Example: HighestNumber 3 becomes 4 and the player moves to slot
			// 4.
			if (DialogueSelected == 2 && GetComponent<SaveData>().HighestNumber >= 1) {
				GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().WhiteFade();
				// Creating a new save raises the highest slot number and moves the player to it,
				// so the two are equal after this choice.
				GetComponent<SaveData>().HighestNumber++;
				GetComponent<SaveData>().PlayerNumber = GetComponent<SaveData>().HighestNumber;
				GetComponent<SaveData>().DataSave();
				DialogueText.text = "已创建新存档。";
				Debug.Log("正在保存新数据。HighestNumber:"+GetComponent<SaveData>().HighestNumber+" PlayerNumber: "+GetComponent<SaveData>().PlayerNumber);
				GameObject sfx = Instantiate (SaveSound, Claire.transform.position, Claire.transform.rotation)as GameObject;
				sfx.transform.parent = transform;
				DialogueNumber = 2;
				GetComponent<SaveData>().UpdateLoadData();
			}
			// Choice 3 leaves the menu without saving.
			if (DialogueSelected == 3) {
				DialogueNumber = 2;
			}
			// Closing step: releases the menu and movement. ClearDialogueOptions sets
			// DialogueNumber and DialogueSelected back to 0, so the next save starts clean.
			if (DialogueNumber == 2) {
				DialogueOption = false;
				cutsceneNumber = Cutscene.CutsceneNumber.None;
				DialogueText.text = string.Empty;
				CutsceneRunning = false;
				Claire.GetComponent<MainCharacter>().CanMove = true;
				DialogueOption = false;
				ClearDialogueOptions();
			}
			if (DialogueNumber == 3) {
				
			}
			break;
		// Sets the line only; this case neither starts nor ends a scene.
		case CutsceneNumber.Lighter:
			if (DialogueNumber == 0) {
				DialogueText.text = "克莱尔：打火机。还能用。应该能应付一下。";
			}
			break;
		// Runs Claire along her local right at 7.5 units per second until this object is within
		// 3.5 units of ClaireDoor, then opens the door and returns control. If the gap closes at
		// that full rate, a start 10 units away takes (10 − 3.5) / 7.5 ≈ 0.87 s.
		case CutsceneNumber.AfterDrag:
			ClaireDoorDistance = Vector3.Distance (transform.position, ClaireDoor.transform.position);
			
			if (ClaireDoorDistance > 0) {
				Claire.GetComponent <ClaireAnim> ().Running = true;
				Claire.GetComponent <MainCharacter> ().CanMove = false;
				Claire.transform.Translate (Vector3.right * 7.5f * Time.deltaTime);
				Claire.GetComponent <ClaireAnim>().AnimState = 2;
			}
			// On the arriving frame both blocks run. This one runs second, so Running ends false
			// and movement is back on, and setting cutsceneNumber to None stops further runs.
			if (ClaireDoorDistance <= 3.5) {
				Claire.GetComponent <ClaireAnim> ().Running = false;
				ClaireDoor.GetComponent <DoorTeleport>().OpenDoor();
				
				Claire.GetComponent <MainCharacter> ().currentState = MainCharacter.CurrentState.Idle;
				Claire.GetComponent <MainCharacter> ().CanMove = true;
				Claire.GetComponent <ClaireAnim> ().OtherClaire.renderer.material.mainTexture = Claire.GetComponent <ClaireAnim> ().idle_F1[0];
				Claire.GetComponent <MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.House;
				cutsceneNumber = Cutscene.CutsceneNumber.None;
			}
			break;
		// Opening scene, starting at step -15. The negative steps are a dream played on a black
		// screen with centred, large, untyped text and no HUD. Step 2 wakes into the bedroom, and
		// step 16 is the first choice menu.
		case CutsceneNumber.InBed:
			if (DialogueNumber == -15) {
				ShowDialogueHUD = false;
				AnimateText = false;
				map.GetComponent<WorldData>().MasterLevels[2].SetActive(true);
				// The track is switched on at the end of this branch. The volume reset, the
				// transparent text and FadeTextIn therefore happen only on the first frame of step
				// -15.
				if(!GummieBearTrack.activeSelf) {
					GummieBearTrack.GetComponent<AudioSource>().volume = 0;
					DialogueText.renderer.material.color = new Color (1, 1, 1, 0);
					FadeTextIn();
				}
				DialogueText.text = "蓝色欢乐熊：公主队！我们去\n欢乐熊城堡吧！";
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.None;
				// Centred, size-80 layout for the dream; step 3 restores position (-13, 6.6) with
				// top-left anchors and size 60.
				DialogueText.transform.localPosition = new Vector3 (0.025f, -0.1f, 3);
				DialogueText.anchor = TextAnchor.MiddleCenter;
				animateString.anchor = TextAnchor.MiddleCenter;
				DialogueText.fontSize = 80;
				animateString.fontSize = 80;
				GummieBearTrack.SetActive(true);
				CutsceneRunning = true;
				Blackscreen.SetActive(true);
				GetComponent<MainCharacter>().CanMove = false;
				Blackscreen.renderer.material.color = new Color (0, 0, 0, 1);
			}else if (DialogueNumber == -14) {
				DialogueText.text = "克莱尔：耶！！！";
			}else if (DialogueNumber == -13) {
				DialogueText.text = "克莱尔：为了飞起来，我们必须合并力量！";
			}else if (DialogueNumber == -12) {
				DialogueText.text = "蓝色幸福熊：幸福的力量！";
			}else if (DialogueNumber == -11) {
				DialogueText.text = "粉色微笑熊：微笑的力量！";
			}else if (DialogueNumber == -10) {
				DialogueText.text = "紫色友谊熊：友谊的力量！";
			}else if (DialogueNumber == -9) {
				DialogueText.text = "克莱尔：希望的力量！";
			}else if (DialogueNumber == -8) {
				DialogueText.text = "粉色幸福熊：成功了！";
			}else if (DialogueNumber == -7) {
				// Psychotic reverb lasts from step -7 until step 2 sets CarpettedHallway.
				GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Psychotic;
				DialogueText.text = "紫色友谊熊：不，失败了！";
			}else if (DialogueNumber == -6) {
				DialogueText.text = "粉色幸福熊：什么意思?";
			}else if (DialogueNumber == -4) {
				// The sound steps (-4, 4, 6, 8 and 11) spawn once and advance in the same frame;
				// without the increment a copy would spawn every frame. Step -4 follows -5, and
				// its place in the chain doesn't matter because each test is an exact match.
				GameObject doorbump = Instantiate (DoorBumpAudio, transform.position, transform.rotation) as GameObject;
				doorbump.GetComponent<AudioSource>().volume *= 1.2f;
				DialogueNumber++;
			}else if (DialogueNumber == -5) {
				DialogueText.text = "紫色友谊熊：你以为我有多蠢?";
			}else if (DialogueNumber == -3) {
				DialogueText.text = "克莱尔：你...你们在说什么呢?";
			}else if (DialogueNumber == -2) {
				// AudioFadeOut on the track lowers its pitch at 0.2 per second while it fades.
				DialogueText.text = "粉色幸福熊：我不去！我对天发誓\n你敢这么做我绝对让你后悔！";
				GummieBearTrack.GetComponent<AudioFadeOut>().PitchChange = true;
				GummieBearTrack.GetComponent<AudioFadeOut>().PitchSpeed = -0.2f;
				GummieBearTrack.GetComponent<AudioFadeOut>().FadeSpeed = 0.2f;
			}else if (DialogueNumber == -1) {
				DialogueText.text = "紫色友谊熊：我们不能总是这样！\n结束了！";
				GummieBearTrack.GetComponent<AudioFadeOut>().FadeSpeed = 0.2f;
			}else if (DialogueNumber == 0) {
				DialogueText.text = "粉色幸福熊：我决定了！\n讨论就此结束！";
			}else if (DialogueNumber == 1) {
				DialogueText.text = "紫色友谊熊：讨论结束?\n不，不，不！我不这么认为！";
			}else if (DialogueNumber == 2) {
				// Wake-up step: restores the reverb, panic area, music and ambience, fades in from
				// black, and moves straight to step 3.
				DialogueNumber++;
				GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.CarpettedHallway;
				Claire.GetComponent<PanicArea>().enabled = true;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Silent;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().enabled = true;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Music.gameObject.SetActive(true);
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Ambience.gameObject.SetActive(true);
				StartCricket.GetComponent<AudioFadeOut>().enabled = true;
				MainCamera.GetComponent<CameraShake>().FadeFromBlack();
			}else if (DialogueNumber == 3) {
				DialogueText.transform.localPosition = new Vector3 (-13,6.6f, 3);
				ShowDialogueHUD = true;
				AnimateText = true;
				DialogueText.anchor = TextAnchor.UpperLeft;
				animateString.anchor = TextAnchor.UpperLeft;
				DialogueText.fontSize = 60;
				animateString.fontSize = 60;
				StartCricket.SetActive(true);
				GummieBearTrack.SetActive(false);
				DialogueText.text = "克莱尔：..";
			}else if (DialogueNumber == 4) {
				GameObject doormove = Instantiate (DoorMovementAudio, ClaireBedroomDoor.transform.position, ClaireBedroomDoor.transform.rotation) as GameObject;
				DialogueNumber++;
			}else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：...?";
			}else if (DialogueNumber == 6) {
				GameObject doorbump = Instantiate (DoorBumpAudio, ClaireBedroomDoor.transform.position, ClaireBedroomDoor.transform.rotation) as GameObject;
				doorbump.GetComponent<AudioSource>().volume *= 1.2f;
				DialogueNumber++;
			}else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：...妈咪?爹地?";
			}else if (DialogueNumber == 8) {
				GameObject doorclose = Instantiate (ClosetLastHit, ClaireBedroomDoor.transform.position, ClaireBedroomDoor.transform.rotation) as GameObject;
				DialogueNumber++;
			}else if (DialogueNumber == 9) {
				ClaireInBed.renderer.material = ClaireAwake;
			}else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：伊桑...?";
			}else if (DialogueNumber == 11) {
				if(LightPop) {
					GameObject Spawn = Instantiate (SFXLightPop, FirstLight.transform.position, FirstLight.transform.rotation)as GameObject;
					LightPop = false;
				}
				FirstLight.SetActiveRecursively(false);
				DialogueNumber++;
			}else if (DialogueNumber == 12) {
				// The shadow arrives with its sound at CinematicObjectVolume; choice 2 later
				// lowers that to 0.2 times the saved MusicVolume preference.
				ClaireRoomShadow.SetActiveRecursively(true);
				ClaireRoomShadow.GetComponent<AudioSource>().volume = CinematicObjectVolume;
				// Step 12 goes straight to 14 and step 14 to 16, so steps 13 and 15 are skipped.
				DialogueNumber = 14;
			}else if (DialogueNumber == 14) {
				// Raising DialogueOption blocks Space and click advancing, so the player stays in
				// the menu until choice 3 ends it.
				DialogueText.text = "克莱尔：离我远点！";
				DialogueOption = true;
				DialogueNumber = 16;
			}else if (DialogueNumber == 16) {
				// Choices 1 and 2 change the line and the bed sprite but keep the menu open; only
				// choice 3 leaves it.
				DialogueOption = true;
				DialogueOption1.GetComponent <UILabel> ().text = "1. 叫父母。"; 
				DialogueOption2.GetComponent <UILabel> ().text = "2. 躲到被子下。"; 
				DialogueOption3.GetComponent <UILabel> ().text = "3. 起床。"; 
				if(DialogueSelected == 1) {
					DialogueText.text = "克莱尔：爸！妈！";
					ClaireInBed.renderer.material = ClaireAwake;
					BonusPool = 0;
				}
				if(DialogueSelected == 2) {
					DialogueText.text = "克莱尔：......";
					ClaireInBed.renderer.material = ClaireHiding;
					ClaireRoomShadow.GetComponent<AudioSource>().volume = 0.2f*PlayerPrefs.GetFloat("MusicVolume");
					BonusPool = 0;
					
				}
				// Getting up clears the options, which puts DialogueNumber back to 0, frees
				// movement, switches the player graphic and stops the scene. cutsceneNumber stays
				// InBed, but with CutsceneRunning false Update stops running it.
				if(DialogueSelected == 3) {
					ClearDialogueOptions();
					DialogueText.text = string.Empty;
					MoveRequired = false; 
					GetComponent<MainCharacter>().CanMove = true;
					GameObject ClairMove = Instantiate (BedAudio, transform.position, transform.rotation)as GameObject;
					ClaireInBed.renderer.material = BedEmpty;
					GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Young1;
					CutsceneRunning = false;
					DialogueOption = false;
					BonusPool = 2;
					DialogueSelected = 0;
				}
			}
			break;
		// Timed scene that disables the parent door's DoorTeleport and reveals EthanDoorObject on
		// step 2. Step 0 doesn't set CutsceneTimer, so the first line lasts as long as the
		// leftover timer value takes to run out.
		case CutsceneNumber.EthanDoor:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Timed = true;
				DialogueText.text = "克莱尔：伊桑，让我进去！！";
				EthanDoorObject.transform.parent.GetComponent<DoorTeleport>().enabled = false;
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：伊桑，醒醒！";
			}
			if (DialogueNumber == 2) {
				EthanDoorObject.SetActiveRecursively(true);
				DialogueText.text = "克莱尔：......";
			}
			// Ends by clearing CutsceneRunning only, so there is no SaveData mark and the door's
			// DoorTeleport stays disabled here.
			if (DialogueNumber == 3) {
				DialogueText.text = string.Empty;
				CutsceneRunning = false;
			}
			break;
		// Step 0 sets a 3-second first timer and advances. The plain if-chain lets step 1 run in
		// the same call, turning off the hall light and glows.
		case CutsceneNumber.Downstairs:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3f;
				Timed = true;
				DialogueNumber++;
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：妈！爸！伊桑！";
				HallLight.SetActiveRecursively(false);
				HallGlow1.SetActiveRecursively(false);
				HallGlow2.SetActiveRecursively(false);
				if (CutsceneTimer <= 0) {
					CutsceneRunning = false;
					Timed = false;
				}
			}
			// Step 2 has no code, so step 1's line stays up for one more timer period before step
			// 3 closes the scene.
			if (DialogueNumber == 2) {
			}
			if (DialogueNumber == 3) {
				EndCutscene();
				Timed = false;
				DialogueText.text = string.Empty;
			}
			break;
		// Same pattern as Downstairs, turning off the same hall lights and raising CutsceneRunning
		// on step 1. Step 3 stops the scene without EndCutscene, so it is not marked in SaveData.
		case CutsceneNumber.ParentBedroom:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3f;
				Timed = true;
				DialogueNumber++;
			}
			if (DialogueNumber == 1) {
				CutsceneRunning = true;
				DialogueText.text = "克莱尔：爹地?妈咪！?你们在哪?";
				HallLight.SetActiveRecursively(false);
				HallGlow1.SetActiveRecursively(false);
				HallGlow2.SetActiveRecursively(false);
				if (CutsceneTimer <= 0) {
					CutsceneRunning = false;
					Timed = false;
				}
			}
			if (DialogueNumber == 3) {
				CutsceneRunning = false;
				Timed = false;
				DialogueText.text = string.Empty;
			}
			break;
		// Hands over to the hospital. After the mother's two lines it switches on MasterLevels[3]
		// and moves to Hospital_Awake at step -1.
		case CutsceneNumber.Basement:
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMove = false;
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
			}
			else if (DialogueNumber == 1) {
				CutsceneRunning = true;
				DialogueText.text = "妈妈：克莱尔，亲爱的。一切都不会有事的。";
				BasementDrag.SetActive(true);
				BasementShadow.SetActive(true);
				// FadeToBlack is called every frame while at least 2 seconds remain, which is the
				// first 1.5 s of the 3.5 s step at modifier 1.
				if(CutsceneTimer >= 2) {
					MainCamera.GetComponent<CameraShake> ().FadeToBlack();
					MainCamera.GetComponent<CameraShake> ().tempFade = true;
				}
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "妈妈：我不会再让任何人伤害你。";
				BasementShadow.SetActive(false);
				// A 2-second timer for the empty step 3 keeps this second line up for 2 s at
				// modifier 1 before step 4.
				CutsceneTimer = 2f;
				DialogueNumber++;
			}
			else if (DialogueNumber == 3) {
			}
			else if (DialogueNumber == 4) {
				Debug.Log ("激活医院0");
				map.GetComponent<WorldData>().MasterLevels[3].SetActive(true);
				// Hospital_Awake starts at -1 for its one-time setup, with the player still
				// locked.
				DialogueNumber = -1;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Awake;
				ClaireHospitalChair.SetActiveRecursively(true);
			}
			break;
			
		// Sets DialogueSpeedModifier to 0.75 on every frame. This scene is untimed, but the value
		// carries into later timed scenes.
		case CutsceneNumber.Hospital_Awake:
			DialogueSpeedModifier = 0.75f;
			// Setup step: stops timing, destroys SpawnedMusic, swaps MasterLevels[2] for [3],
			// resets the music and advances. The next test is a separate if, so step 0 runs in the
			// same call.
			if (DialogueNumber == -1) {
				ClaireHospitalChair.SetActiveRecursively(true);
				Timed = false;
				Destroy(SpawnedMusic);
				Claire.GetComponent <MainCharacter>().CanMove = false;
				map.GetComponent<WorldData>().MasterLevels[3].SetActive(true);
				map.GetComponent<WorldData>().MasterLevels[2].SetActive(false);
				Claire.GetComponent <MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ResetMusic();
				DialogueNumber++;
			}
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				DialogueText.text = "克莱尔：......";
				Claire.GetComponent<MainCharacter>().MainClaire.renderer.enabled = false;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：............";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：又做噩梦了。我真得停止睡觉了。";
				ClaireHospitalChair.renderer.material = ClaireChair2;
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：这地方开始让我喘不过气。";
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：你还好吗，妈妈?";
				ClaireHospitalChair.renderer.material = ClaireChair3;
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 6) {
				// Audio switch step: sets the Hospital0 music level once, then advances.
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Hospital0;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ResetMusic();
				DialogueNumber++;
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：你今早看上去不错。";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：糟了！我忘记做作业了。";
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：来到这，每天都事事不顺！";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "克莱尔：...抱歉。";
			}
			else if (DialogueNumber == 12) {
				// The last line restores movement, the main sprite and the Hoodie graphic; the
				// next press reaches step 13 and ends the scene.
				DialogueText.text = "克莱尔：我很快回来。我去买点咖啡。";
				ClaireHospitalChair.renderer.material = ClaireChair4;
				Claire.GetComponent <MainCharacter>().CanMove = true;
				Claire.GetComponent<MainCharacter>().MainClaire.renderer.enabled = true;
				Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Hoodie;
			}
			else if (DialogueNumber == 13) {
				EndCutscene();
			}
			break;
		// Timed three-line scene; at modifier 0.75 each line holds about 4.67 s. Step 0 leaves
		// CutsceneTimer as it was.
		case CutsceneNumber.Hospital_Hallway:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Timed = true;
				DialogueText.text = "克莱尔：这里的夜晚总是很安静。";
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：这层永远不会有咖啡。";
			}
			if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：我得乘电梯下去。";
			}
			if (DialogueNumber == 3) {
				EndCutscene();
				CutsceneRunning = false;
				Timed = false;
			}
			break;
		// The first three lines advance on input. Step 3 starts the stairs sound, arms a 3.5 s
		// timer and advances. Step 4 turns timing on and frees the player, so the last line ends
		// itself.
		case CutsceneNumber.Hospital_Stairs:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				GetComponent <MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：楼梯。不知道能否弄开这些链条...";
			}
			else if (DialogueNumber == 1) {
				// The growl plays once per step; Update clears the guard when the step changes.
				if (!CutsceneAudioTriggered) {
					Anubis.GetComponent <Dog>().AnubisGrowl();
					CutsceneAudioTriggered = true;
				}
				DialogueText.text = "克莱尔：什么?怎么了?";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：呃...你越来越吓人了。";
			}
			else if (DialogueNumber == 3) {
				// Advancing here, rather than waiting for input, keeps SetActive and the timer
				// reset from repeating every frame.
				HospitalStairsSound.SetActive(true);
				DialogueNumber++;
				CutsceneTimer = 3.5f;
			}
			else if (DialogueNumber == 4) {
				Timed = true;
				DialogueText.text = "克莱尔：赶紧离开这！";
				GetComponent <MainCharacter>().CanMove = true;
			}
			else if (DialogueNumber == 5) {
				EndCutscene();
				CutsceneRunning = false;
				Timed = false;
			}
			break;
		// Step 0 jumps to step 2, an empty step that plays the descent for one timer period. Steps
		// 3, 5 and 6 also change CutsceneTimer on top of Update's drain. At modifier 1, step 3
		// drains 3 per second and lasts about 1.17 s, step 5 drains 1.5 and lasts about 2.33 s,
		// and step 6 drains 0.75 and lasts about 4.67 s.
		case CutsceneNumber.Hospital_Elevator1:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				DownArrowGlow.SetActive(true);
				Hospital_ElevatorLoop.SetActiveRecursively(true);
				ElevatorTrigger1.SetActive(false);
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber = 2;
			}
			else if (DialogueNumber == 3) {
				DownArrowGlow.SetActive(false);
				Hospital_ElevatorLoop.SetActiveRecursively(false);
				Hospital_ElevatorShake1.SetActiveRecursively(true);
				Hospital_ElevatorLight.GetComponent<LightFlicker>().enabled = true;
				Hospital_ElevatorScare1.SetActiveRecursively(true);
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 2f;
				CutsceneTimer -= 2*Time.deltaTime;
			}
			else if (DialogueNumber == 4) {
				DownArrowGlow.SetActive(true);
				DialogueText.text = "克莱尔：摇晃的旧建筑。";
				Hospital_ElevatorLoop.SetActiveRecursively(true);
				// The shake and scare sounds lose one volume unit per second during this step.
				Hospital_ElevatorShake1.GetComponent<AudioSource>().volume -= Time.deltaTime;
				Hospital_ElevatorScare1.GetComponent<AudioSource>().volume -= Time.deltaTime;
				Hospital_ElevatorLight.GetComponent<LightFlicker>().enabled = false;
			}
			else if (DialogueNumber == 5) {
				Hospital_ElevatorShake1.SetActive(false);
				Hospital_ElevatorScare1.SetActive(false);
				Claire.GetComponent<MainCharacter>().PhoneRinger.SetActive(true);
				DialogueText.text = "克莱尔：啊！";
				CutsceneTimer -= 0.5f*Time.deltaTime;
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：天哪！冷静点，克莱尔。";
				CutsceneTimer += 0.25f*Time.deltaTime;
			}
			else if (DialogueNumber == 7) {
				// Phone answered: the ringer stops, the phone sprite shows and movement is locked
				// until step 9.
				Claire.GetComponent<MainCharacter>().PhoneRinger.SetActive(false);
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material = ClairePhone;
				Claire.GetComponent<MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：你好?啊？他们断开了...";
			}
			else if (DialogueNumber == 8) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = Claire.GetComponent<ClaireAnim>().idleRight[0];
				DialogueText.text = "克莱尔：我忘记充电了?我手机没电了。我真心需要喝咖啡。";
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material = ClairePhone;
			}
			else if (DialogueNumber == 9) {
				// Arrival: ding, loop and arrow off, ElevatorTrigger2 back on for the next ride,
				// and the scene recorded.
				Hospital_ElevatorDing.SetActiveRecursively(true);
				Hospital_ElevatorLoop.SetActiveRecursively(false);
				DownArrowGlow.SetActive(false);
				ElevatorTrigger2.SetActive(true);
				Claire.GetComponent <MainCharacter>().CanMove = true;
				EndCutscene();
			}
			break;
		// Untimed coffee-machine scene. Each step re-applies back[0] to the player's body while
		// movement is locked, and step 5 turns on ElevatorTrigger4.
		case CutsceneNumber.Hospital_Coffee:
			if (DialogueNumber == 0) {
				// The hands start at 35% black; Hospital_Elevator2 raises them to full black.
				Hospital_ElevatorHands.renderer.material.color = new Color (0, 0, 0, 0.35f);
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：我瞧瞧......";
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：焦糖膏配迷你棉花糖摩卡。嗯。";
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：离上学还有几个小时。";
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：我该回到妈妈的房间去。";
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：......";
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				
			}
			else if (DialogueNumber == 5) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				ElevatorTrigger4.SetActive(true);
				DialogueText.text = "克莱尔：我想念睡在自己的床上了。";
			}
			else if (DialogueNumber == 6) {
				Claire.GetComponent <MainCharacter>().CanMove = true;
				Claire.GetComponent <MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().idleRight[0];
				CutsceneRunning = false;
				EndCutscene();
			}
			break;
		// Timed ride that turns off triggers 2 to 4 and frees left and right movement. Step 2
		// arrives with the ding and enables ElevatorTrigger5 and ElevatorRooms.
		case CutsceneNumber.Hospital_Elevator3:
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMoveRight = true;
				Claire.GetComponent <MainCharacter>().CanMoveLeft = true;
				ElevatorTrigger2.SetActive(false);
				ElevatorTrigger3.SetActive(false);
				ElevatorTrigger4.SetActive(false);
				Hospital_ElevatorLoop.SetActive(true);
				UpArrowGlow.SetActive(true);
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：看来是时候完成作业了。";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：哈，真快。";
				Hospital_ElevatorDing.SetActiveRecursively(true);
				Hospital_ElevatorLoop.SetActiveRecursively(false);
				UpArrowGlow.SetActive(false);
				DownArrowGlow.SetActive(false);
				ElevatorTrigger5.SetActive(true);
				ElevatorRooms.SetActive(true);
			}
			break;
		// Timed: two lines, then EndCutscene on step 3.
		case CutsceneNumber.Hospital_Elevator4:
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMoveRight = true;
				Claire.GetComponent <MainCharacter>().CanMoveLeft = true;
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：嗯...看上去不像是这层。";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：我肯定按错按钮了。";
			}
			else if (DialogueNumber == 3) {
				EndCutscene();
			}
			break;
		// Step 3 starts the crash and advances at once. Step 5 sets a 0.2 s glitch, silences the
		// music and hands over to Hospital_Elevator6 at step 0.
		case CutsceneNumber.Hospital_Elevator5:
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMoveRight = true;
				Claire.GetComponent <MainCharacter>().CanMoveLeft = true;
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：我怎么......";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：这房间是从哪冒出来的?";
			}
			else if (DialogueNumber == 3) {
				ElevatorCrash.SetActive(true);
				DialogueNumber++;
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：那是什么！?";
			}
			else if (DialogueNumber == 5) {
				Claire.GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.2f;
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				DialogueNumber = 0;
				cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Elevator6;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Silent;
			}
			break;
		case CutsceneNumber.Hospital_Elevator6:
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMoveRight = true;
				Claire.GetComponent <MainCharacter>().CanMoveLeft = true;
				// Moves this object to SurgeryTeleport's x while keeping its y and z; three timed
				// lines follow, and step 4 ends the scene.
				transform.position = new Vector3(SurgeryTeleport.transform.position.x, transform.position.y, transform.position.z);
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：这不是休息室。我在哪?";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：我本来是去买咖啡的。";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：我本来正在回妈妈房间的路上。";
			}
			else if (DialogueNumber == 4) {
				EndCutscene();
			}
			break;
		// All four tests are plain ifs, and steps 0 to 2 each advance, so a single call runs the
		// whole case. It turns off the lights, starts the sound and a 0.3 s glitch, switches on
		// MasterLevels[4] and SubLevels[0], and moves to Hospital_Strapped at step 0.
		case CutsceneNumber.ElevatorEnd:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			if (DialogueNumber == 1) {
				ElevatorEndLights.SetActive(false);
				ElevatorLightSFX.SetActive(true);
				DialogueNumber++;
			}
			if (DialogueNumber == 2) {
				Claire.GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.3f;
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				DialogueNumber++;
			}
			if (DialogueNumber == 3) {
				map.GetComponent<WorldData>().MasterLevels[4].SetActive(true);
				map.GetComponent<WorldData>().SubLevels[0].SetActive(true);
				DialogueNumber = 0;
				Hospital_Surgery.SetActive(true);
				cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Strapped;
				ElevatorRooms.SetActive (false);
			}
			break;
		// The collapsing ride. Steps 3 and 4 drain the player's Panic by 1 per second and show
		// crawling and falling frames.
		case CutsceneNumber.Hospital_Elevator2:
			if (DialogueNumber == 0) {
				ElevatorTrigger2.SetActive(false);
				ElevatorTrigger3.SetActive(false);
				ElevatorTrigger4.SetActive(false);
				Hospital_ElevatorLoop.SetActive(true);
				UpArrowGlow.SetActive(true);
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：看来是时候完成作业了。";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：！！！";
				Hospital_ElevatorLoop.SetActive(false);
				Hospital_ElevatorGroan.SetActive(true);
				Hospital_ElevatorShake1.SetActive(true);
				Hospital_ElevatorHands.renderer.material.color = new Color (0, 0, 0, 1);
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 2f;
			}
			else if (DialogueNumber == 3) {
				MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 2f;
				DownArrowGlow.SetActive(true);
				UpArrowGlow.SetActive(false);
				Claire.GetComponent<MainCharacter>().Panic -= 1*Time.deltaTime;
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().crawlIdle[0];
				DialogueText.text = "克莱尔：塌下来了！";
				Claire.GetComponent<MainCharacter>().CanMove = false;
				Hospital_ElevatorScare2.SetActiveRecursively(true);
				Hospital_ElevatorShake2.SetActiveRecursively(true);
				Hospital_ElevatorLight.GetComponent<LightFlicker>().enabled = true;
			}
			else if (DialogueNumber == 4) {
				// Starts a 3.5 s camera move along (0, 12, 0) and loads the surgery level and its
				// first sub-level while the fall plays.
				MainCamera.GetComponent<CameraShake>().MoveTimer = 3.5f;
				MainCamera.GetComponent<CameraShake>().MoveDirection = new Vector3(0f, 12f, 0f);
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				map.GetComponent<WorldData>().MasterLevels[4].SetActive(true);
				map.GetComponent<WorldData>().SubLevels[0].SetActive(true);
				Claire.GetComponent<MainCharacter>().Panic -= 1*Time.deltaTime;
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().deathAnim[0];
				DialogueText.text = "克莱尔：啊！";
			}
			else if (DialogueNumber == 5) {
				map.GetComponent<WorldData>().MasterLevels[4].SetActive(true);
				map.GetComponent<WorldData>().SubLevels[0].SetActive(true);
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().deathAnim[0];
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Glitch1 = false;
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				
				// Step 5 puts 0.25 per second back into CutsceneTimer, so it drains at
				// DialogueSpeedModifier − 0.25 per second. From the reset value of 3.5 at modifier
				// 1, it reaches 1.5 after 2 / 0.75 ≈ 2.67 s. That is well before the timer would
				// advance the step.
				CutsceneTimer += 0.25f*Time.deltaTime;
				MainCamera.GetComponent<CameraShake>().FadeToBlack();
				MainCamera.GetComponent<CameraShake>().tempFade = true;
				// The handover happens once: DialogueNumber goes to 0 and cutsceneNumber changes,
				// so the next call runs Hospital_Strapped. The first hospital's levels are
				// unloaded, and the glitch and sounds stop.
				if (CutsceneTimer <= 1.5f) {
					map.GetComponent<WorldData>().MasterLevels[2].SetActive(false);
					map.GetComponent<WorldData>().MasterLevels[3].SetActive(false);
					Hospital_ElevatorScare2.GetComponent<AudioSource>().volume -= 1.2f*Time.deltaTime;
					Hospital_ElevatorShake2.GetComponent<AudioSource>().volume -= 1.2f*Time.deltaTime;
					DialogueNumber++;
					Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Glitch1 = true;
					Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (false);
					
					Hospital_ElevatorScare2.SetActiveRecursively(false);
					Hospital_ElevatorShake2.SetActiveRecursively(false);
					DialogueNumber = 0;
					Hospital_Surgery.SetActive(true);
					cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Strapped;
				}
				
			} else if (DialogueNumber == 6) {
			}
			break;
		// One-call scene: removes the flashlight and lighter, sets no current light and records
		// itself.
		case CutsceneNumber.DisableFlashlight:
			Claire.GetComponent <MainCharacter>().HasFlashlight = false;
			Claire.GetComponent <MainCharacter>().HasLighter = false;
			Claire.GetComponent <MainCharacter>().FlashlightOn = false;
			Claire.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.None;
			EndCutscene();
			break;
		// Long untimed finale. Steps 7, 14, 18, 22 and 36 are cuts: each swaps room and pose
		// objects, starts a 0.15 s glitch, moves this object to the new pose's x and advances at
		// once. Step 59 turns timing on and step 62 hands over to Infirmary.
		case CutsceneNumber.Hospital_End:
			// Setup strips lights and graphic, locks the player and shows the first pose; the
			// plain if after it lets step 1 run in the same call.
			if (DialogueNumber == 0) {
				Claire.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.None;
				Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.None;
				CutsceneRunning = true;
				Timed = false;
				DialogueNumber++;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.GetComponent <MainCharacter>().HasFlashlight = false;
				Claire.GetComponent <MainCharacter>().HasLighter = false;
				Claire.GetComponent <MainCharacter>().FlashlightOn = false;
				HospitalEndClaire1.SetActive(true);
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：哦，谢天谢地你还在这！";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：我不知道出了什么事，但我们得赶紧离开这儿。";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：该死，老妈。现在不是躲在窗帘后的时候！";
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：我要你集中注意力！我们在这不安全！";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：妈妈！";
			}
			else if (DialogueNumber == 7) {
				DialogueNumber++;
				HospitalEnd_HospitalRoom.SetActive(false);
				HospitalEnd_ApartmentRoom.SetActive(true);
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.15f;
				HospitalEndClaire1.SetActive(false);
				HospitalEndClaire3.SetActive(true);
				transform.position = new Vector3(HospitalEndClaire3.transform.position.x, transform.position.y, transform.position.z);
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：妈妈！我到家了。";
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：我不知道你有没吃晚饭，所以我买了点汤回来。";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "克莱尔：是你的最爱。";
			}
			else if (DialogueNumber == 12) {
				DialogueText.text = "克莱尔：错了，应该是我觉得是你的最爱。";
			}
			else if (DialogueNumber == 13) {
				DialogueText.text = "克莱尔：嗯，还很烫。等冷下来，我喂你喝。";
				HospitalEndClaire3.SetActive(false);
				HospitalEndClaire4.SetActive(true);
				HospitalSoup1.SetActive(true);
			}
			else if (DialogueNumber == 14) {
				DialogueNumber++;
				HospitalEnd_ApartmentRoom.SetActive(true);
				HospitalEnd_ApartmentRoom2.SetActive(false);
				HospitalEndClaire2.SetActive(true);
				HospitalEndClaire4.SetActive(false);
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.15f;
				transform.position = new Vector3(HospitalEndClaire2.transform.position.x, transform.position.y, transform.position.z);
			}
			else if (DialogueNumber == 15) {
				DialogueText.text = "克莱尔：这个叫加文的男孩，想过来帮我打扫。";
			}
			else if (DialogueNumber == 16) {
				DialogueText.text = "克莱尔：呵呵，我们都没*傻笑* 我们都不会修补背包。";
			}
			else if (DialogueNumber == 17) {
				DialogueText.text = "克莱尔：那么，你知道他做了什么吗?";
			}
			else if (DialogueNumber == 18) {
				HospitalEnd_ApartmentRoom.SetActive(false);
				HospitalEnd_ApartmentRoom2.SetActive(true);
				DialogueNumber++;
				HospitalEndClaire2.SetActive(false);
				HospitalEndClaire5.SetActive(true);
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.15f;
				transform.position = new Vector3(HospitalEndClaire5.transform.position.x, transform.position.y, transform.position.z);
			}
			else if (DialogueNumber == 19) {
				DialogueText.text = "克莱尔：你怎么都猜不到今天在学校发生了什么。";
			}
			else if (DialogueNumber == 20) {
				DialogueText.text = "克莱尔：那些女孩又试图玩弄我了。";
			}
			else if (DialogueNumber == 21) {
				DialogueText.text = "克莱尔：我本来跟往常一样管自己走开...";
			}
			else if (DialogueNumber == 22) {
				DialogueNumber++;
				HospitalEndClaire5.SetActive(false);
				HospitalEndClaire7.SetActive(true);
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.15f;
				transform.position = new Vector3(HospitalEndClaire7.transform.position.x, transform.position.y, transform.position.z);
			}
			else if (DialogueNumber == 23) {
				DialogueText.text = "克莱尔：妈妈?";
			}
			else if (DialogueNumber == 24) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 25) {
				DialogueText.text = "克莱尔：*叹气* 我知道你没法回答，但...";
				HospitalEndClaire7.SetActive(false);
				HospitalEndClaire8.SetActive(true);
			}
			else if (DialogueNumber == 26) {
				DialogueText.text = "克莱尔：爸爸为什么离开我们?";
			}
			else if (DialogueNumber == 27) {
				DialogueText.text = "克莱尔：是因为你的事故吗?";
			}
			else if (DialogueNumber == 28) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 29) {
				DialogueText.text = "克莱尔：还是因为我?";
			}
			else if (DialogueNumber == 30) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 31) {
				DialogueText.text = "克莱尔：我必须知道";
			}
			else if (DialogueNumber == 32) {
				DialogueText.text = "Mom:...";
			}
			else if (DialogueNumber == 33) {
				DialogueText.text = "克莱尔：..";
			}
			else if (DialogueNumber == 34) {
				DialogueText.text = "克莱尔：算了。";
				HospitalEndClaire7.SetActive(true);
				HospitalEndClaire8.SetActive(false);
			}
			else if (DialogueNumber == 35) {
				DialogueText.text = "克莱尔：我只是在浪费时间。";
			}
			else if (DialogueNumber == 36) {
				DialogueNumber++;
				HospitalEndClaire7.SetActive(false);
				HospitalEndClaire9.SetActive(true);
				HospitalEndClaire8.SetActive(false);
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.15f;
				transform.position = new Vector3(HospitalEndClaire9.transform.position.x, transform.position.y, transform.position.z);
			}
			else if (DialogueNumber == 37) {
				DialogueText.text = "克莱尔：我不记得这张照片。";
			}
			else if (DialogueNumber == 38) {
				DialogueText.text = "克莱尔：妈妈?";
			}
			else if (DialogueNumber == 39) {
				DialogueText.text = "克莱尔：妈妈，这照片是从哪来的?";
			}
			else if (DialogueNumber == 40) {
				DialogueText.text = "克莱尔：哎呀！";
				// Step 40 silences the music, swaps the picture and advances at once, so step 41's
				// line replaces this one on the next frame.
				GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Silent;
				DialogueNumber++;
				HospitalPicture1.SetActive(false);
				HospitalPicture2.SetActive(true);
			}
			else if (DialogueNumber == 41) {
				DialogueText.text = "克莱尔：......";
				HospitalEndClaire9.SetActive(false);
				HospitalEndClaire10.SetActive(true);
			}
			else if (DialogueNumber == 42) {
				DialogueText.text = "克莱尔：伊桑。";
			}
			else if (DialogueNumber == 43) {
				DialogueText.text = "克莱尔：不！这不能弄破！";
				MotherTension1.SetActive(true);
			}
			else if (DialogueNumber == 44) {
				DialogueText.text = "妈妈： *呻吟*";
			}
			else if (DialogueNumber == 45) {
				DialogueText.text = "克莱尔：妈妈！";
			}
			else if (DialogueNumber == 46) {
				DialogueText.text = "克莱尔：妈妈，我......";
			}
			else if (DialogueNumber == 47) {
				DialogueText.text = "克莱尔：妈妈，对不起。";
			}
			else if (DialogueNumber == 48) {
				DialogueText.text = "克莱尔：我会修好的！我发誓！";
			}
			else if (DialogueNumber == 49) {
				DialogueText.text = "妈妈：...";
			}
			else if (DialogueNumber == 50) {
				DialogueText.text = "克莱尔：别过来！这里到处是玻璃。";
			}
			else if (DialogueNumber == 51) {
				DialogueText.text = "克莱尔：哎呦！";
				HospitalEndClaire11.SetActive(true);
				HospitalEndClaire10.SetActive(false);
				MotherTension2.SetActive(true);
			}
			else if (DialogueNumber == 52) {
				DialogueText.text = "克莱尔：我的手......";
			}
			else if (DialogueNumber == 53) {
				DialogueText.text = "克莱尔：这里为什么有那么多血?";
			}
			else if (DialogueNumber == 54) {
				HospitalEnd_ApartmentRoom.SetActive(false);
				HospitalEnd_ApartmentRoom2.SetActive(true);
				// Step 54 writes no new line; it swaps the rooms, sets RumbleTime to 0.1 and waits
				// for input.
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 0.1f;
			}
			else if (DialogueNumber == 55) {
				DialogueText.text = "克莱尔：这汤是从哪儿来的?";
			}
			else if (DialogueNumber == 56) {
				DialogueText.text = "克莱尔：是烫伤！";
			}
			else if (DialogueNumber == 57) {
				DialogueText.text = "克莱尔：让我清理一下...";
			}
			else if (DialogueNumber == 58) {
				HospitalSoup3.SetActive(true);
				// Sets the timer used once step 59 turns timing on. From then on the scene
				// advances by itself, 3.5 s per step at modifier 1.
				CutsceneTimer = 3.5f;
				DialogueText.text = "克莱尔：什么...";
			}
			else if (DialogueNumber == 59) {
				
				// Timing on from here carries through steps 60 to 62; Infirmary's first step turns
				// it off again.
				HospitalWater.SetActive(true);
				HospitalEndClaire12.SetActive(true);
				HospitalEndClaire11.SetActive(false);
				
				Timed = true;
				DialogueText.text = "克莱尔：出什么事了?！";
				HospitalWater.SetActive(true);
				MotherTension3.SetActive(true);
			}
			else if (DialogueNumber == 60) {
				DialogueText.text = "克莱尔：妈妈！";
				HospitalEndClaire13.SetActive(true);
				HospitalEndClaire12.SetActive(false);
				
				// Fades to black and moves to the empty step 61, which holds the black screen for
				// one timer period before step 62.
				MainCamera.GetComponent<CameraShake>().FadeToBlack();
				DialogueNumber++;
			}
			else if (DialogueNumber == 61) {
				
			}
			else if (DialogueNumber == 62) {
				DialogueText.text = string.Empty;
				// Handover: starts Infirmary at 0, shows its first pose and moves to
				// ClaireSchoolStart's x. Only MasterLevels[6] stays active, and SubLevels 0 to 5
				// are turned off.
				cutsceneNumber = CutsceneNumber.Infirmary;
				InfirmaryClaire1.SetActive(true);
				DialogueNumber = 0;
				transform.position = new Vector3(ClaireSchoolStart.transform.position.x, transform.position.y, transform.position.z);
				
				map.GetComponent<WorldData>().MasterLevels[0].SetActive(false);
				map.GetComponent<WorldData>().MasterLevels[1].SetActive(false);
				map.GetComponent<WorldData>().MasterLevels[2].SetActive(false);
				map.GetComponent<WorldData>().MasterLevels[3].SetActive(false);
				map.GetComponent<WorldData>().MasterLevels[4].SetActive(false);
				map.GetComponent<WorldData>().MasterLevels[5].SetActive(false);
				map.GetComponent<WorldData>().MasterLevels[6].SetActive(true);
				
				map.GetComponent<WorldData>().SubLevels[0].SetActive(false);
				map.GetComponent<WorldData>().SubLevels[1].SetActive(false);
				map.GetComponent<WorldData>().SubLevels[2].SetActive(false);
				map.GetComponent<WorldData>().SubLevels[3].SetActive(false);
				map.GetComponent<WorldData>().SubLevels[4].SetActive(false);
				map.GetComponent<WorldData>().SubLevels[5].SetActive(false);
			}
			break;
		// The setup step strips lights and graphic, locks the player and stops timing. The rest
		// are lines advanced by input, with a pose swap on step 3.
		case CutsceneNumber.Infirmary:
			if (DialogueNumber == 0) {
				Claire.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.None;
				Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.None;
				CutsceneRunning = true;
				Timed = false;
				DialogueNumber++;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.GetComponent <MainCharacter>().HasFlashlight = false;
				Claire.GetComponent <MainCharacter>().HasLighter = false;
				Claire.GetComponent <MainCharacter>().FlashlightOn = false;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：*咳嗽*";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：哪儿...";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：学校的医务室?";
				InfirmaryClaire1.SetActive(false);
				InfirmaryClaire2.SetActive(true);
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：啊...";
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：我的手被砍掉的感觉。";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：这伤口是怎么弄的?";
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：医生去哪了?";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：医生！医生！";
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：医生在哪...或任何人?";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：能帮帮我吗?";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "克莱尔：..";
			}
			else if (DialogueNumber == 12) {
				DialogueText.text = "克莱尔：你好?";
			}
			else if (DialogueNumber == 13) {
				DialogueText.text = "克莱尔：..";
			}
			else if (DialogueNumber == 14) {
				DialogueText.text = "克莱尔：你好?";
			}
			break;
		// Starts at step 1, fading in from black with the fallen pose. Step 2 jumps to 4, step 8
		// starts the groan and advances, and step 10 frees the player and stops the scene with
		// DialogueNumber back at 0.
		case CutsceneNumber.Hospital_Basement:
			if (DialogueNumber == 1) {
				CutsceneRunning = true;
				MainCamera.GetComponent<CameraShake>().FadeFromBlack();
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.renderer.material.mainTexture = GetComponent<ClaireAnim>().deathAnim[0];
				DialogueText.text = "克莱尔：我在哪?";
			}
			else if (DialogueNumber == 2) {
				DialogueNumber += 2;
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：......";
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：会有人找到我的。我-我该呆在这。";
			}
			else if (DialogueNumber == 6) {
				Claire.renderer.material.mainTexture = GetComponent<ClaireAnim>().idle_F1[0];
				DialogueText.text = "克莱尔：不可能有人会看不到这样的碰撞。";
			}
			else if (DialogueNumber == 7) {
				Claire.renderer.material = ClairePhone;
				DialogueText.text = "克莱尔：我的手机破了。这下好。";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = string.Empty;
				Hospital_BasementGroan.SetActive(true);
				DialogueNumber++;
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：什么声音?！";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：仔细一想，我不能呆在这。";
				
				Claire.GetComponent <MainCharacter>().CanMove = true;
				CutsceneRunning = false;
				DialogueNumber = 0;
			}
			
			break;
		// Two timed lines. Step 2 clears CutsceneRunning, so the scene stops there with its line
		// still in DialogueText.
		case CutsceneNumber.Hospital_ShadowBlockage:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
			}
			else if (DialogueNumber == 1) {
				CutsceneRunning = true;
				DialogueText.text = "克莱尔：这里太黑了。这样我们永远找不到出路。";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：我得找个手电筒。";
				CutsceneRunning = false;
			}
			break;
		// Timed scene in which the player faces away (back[0]) on each step while locked. Dog
		// sounds on steps 3, 7 and 9 play once per step through CutsceneAudioTriggered.
		case CutsceneNumber.Hospital_Flashlight:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
			}
			else if (DialogueNumber == 1) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：我什么都看不见。";
			}
			else if (DialogueNumber == 2) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：大家去哪了?";
			}
			else if (DialogueNumber == 3) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				if (!CutsceneAudioTriggered) {
					Anubis.GetComponent <Dog>().AnubisBark();
					CutsceneAudioTriggered = true;
				}
				DialogueText.text = "克莱尔：你找到什么了吗?";
			}
			else if (DialogueNumber == 4) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：是手电筒！";
			}
			else if (DialogueNumber == 5) {
				// Finding the flashlight undoes ShadowBlockage step 3. Map.HospitalInt[2] and [0]
				// go to 0 with their objects off, the blockage is removed, and the flashlight is
				// given and switched on.
				GetComponent<Map>().HospitalInt[2] = 0;
				GetComponent<Map>().Hospital[2].SetActive(false);
				GetComponent<Map>().HospitalInt[0] = 0;
				GetComponent<Map>().Hospital[0].SetActive(false);
				Claire.GetComponent <MainCharacter>().CanMove = true;
				DialogueText.text = "克莱尔：我们现在应该能找到出路了。";
				ShadowBlockage.SetActiveRecursively(false);
				Claire.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.Flashlight;
				Claire.GetComponent<MainCharacter>().HasFlashlight = true;
				Claire.GetComponent<MainCharacter>().FlashlightOn = true;
				Claire.GetComponent<MainCharacter>().CheckLightAngle();
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：你-你还是该跟紧点。";
			}
			else if (DialogueNumber == 7) {
				if (!CutsceneAudioTriggered) {
					Anubis.GetComponent <Dog>().AnubisWhine();
					CutsceneAudioTriggered = true;
				}
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：知道么...那样更安全...对我俩来说都是。";
			}
			else if (DialogueNumber == 9) {
				if (!CutsceneAudioTriggered) {
					// The dog walks in direction -1 on its own 2 s timer and gives a loud bark;
					// this step then advances at once.
					Anubis.GetComponent <Dog>().CutsceneDirection = -1;
					Anubis.GetComponent <Dog>().AnubisWalk();
					Anubis.GetComponent <Dog>().CutsceneTimer = 2f;
						Anubis.GetComponent <Dog>().AnubisLoudBark();
						CutsceneAudioTriggered = true;
				}
				DialogueNumber++;
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：！！！";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "克莱尔：我去，你把我屎都吓出来了！";
			}
			else if (DialogueNumber == 12) {
				DialogueText.text = "克莱尔：怎么说呢。试着别吓我。我有点神经质，知道么。";
				EndCutscene();
				CutsceneRunning = false;
			}
			break;
		// Step 0 switches Map to map 0, moves this object to the first surgery pose and sets the
		// Hospital1 music. Step 3 turns timing on and step 8 turns it off, so steps 3 to 7 advance
		// by themselves and the rest by input.
		case CutsceneNumber.Hospital_Strapped:
			if (DialogueNumber == 0) {
				GetComponent<Map>().ChangeMap = 0;
				GetComponent<Map>().ActivateMap();
				transform.position = new Vector3(Hospital_SurgeryClaire1.transform.position.x, transform.position.y, transform.position.z);
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.None;
				DialogueNumber++;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Hospital1;
				Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ResetMusic();
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：......";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：啊...";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：我为什么不能动！?";
				Timed = true;
				Hospital_SurgeryClaire1.SetActive(false);
				Hospital_SurgeryClaire2.SetActive(true);
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：放我走！！！";
				Claire.GetComponent<MainCharacter>().MainClaire.SetActive(false);
				Hospital_SurgeryClaire1.SetActive(true);
				Hospital_SurgeryClaire2.SetActive(false);
				Anubis.SetActive(true);
				// The dog is placed 30 units to Claire's right, at y 0 and z 0.84.
				Anubis.transform.position = new Vector3(Claire.transform.position.x + 30f, 0f, 0.84f);
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：停！";
				Timed = true;
				CutsceneAudioTriggered = false;
			}
			else if (DialogueNumber == 6) {
				Hospital_SurgeryClaire1.SetActive(true);
				Hospital_SurgeryClaire2.SetActive(false);
				DialogueText.text = "克莱尔：停！";
				Hospital_ShadowPerson1.SetActiveRecursively(false);
				Hospital_ShadowPerson2.SetActiveRecursively(false);
				Hospital_ShadowPerson3.SetActiveRecursively(false);
				Hospital_ShadowPerson4.SetActiveRecursively(false);
				// While step 6 lasts, the strapped sounds lose 0.1 volume per second and the
				// shadow figures are gone. The dust and a triple bark start once.
				Hospital_StrappedSound.GetComponent<AudioSource>().volume -= 0.1f*Time.deltaTime;
				Hospital_StrappedSound2.GetComponent<AudioSource>().volume -= 0.1f*Time.deltaTime;
				if (!CutsceneAudioTriggered) {
					Hospital_ShadowDust1.SetActive(true);
					Hospital_ShadowDust2.SetActive(true);
					Hospital_ShadowDust3.SetActive(true);
					Hospital_ShadowDust4.SetActive(true);
					Anubis.GetComponent <Dog>().AnubisTripleBark();
					CutsceneAudioTriggered = true;
				}
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：怎么...?";
				CutsceneAudioTriggered = false;
			}
			else if (DialogueNumber == 8) {
				Timed = false;
				Hospital_SurgeryClaire1.SetActive(false);
				Hospital_SurgeryClaire2.SetActive(true);
				Hospital_SurgeryClaire3.SetActive(false);
				if (!CutsceneAudioTriggered) {
					Anubis.GetComponent <Dog>().AnubisWhine();
					CutsceneAudioTriggered = true;
				}
			}
			else if (DialogueNumber == 9) {
				CutsceneAudioTriggered = false;
				DialogueText.text = "克莱尔：你从哪儿冒出来的?";
			}
			else if (DialogueNumber == 10) {
				if (!CutsceneAudioTriggered) {
					Anubis.GetComponent <Dog>().AnubisBark();
					CutsceneAudioTriggered = true;
				}
			}
			else if (DialogueNumber == 11) {
				Hospital_SurgeryStraps.SetActive(false);
				Hospital_SurgeryClaire2.SetActive(false);
				Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Hoodie;
				Anubis.SetActiveRecursively(true);
			}
			else if (DialogueNumber == 12) {
				DialogueText.text = "克莱尔：好吧，赶紧离开这儿。";
				Claire.GetComponent <MainCharacter>().CanMove = true;
				CutsceneRunning = false;
				EndCutscene();
			}
			break;
		case CutsceneNumber.Hospital_EREnd:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Timed = true;
				CutsceneTimer = 3.5f;
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：我认出这大厅了...";
			}
			if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：妈妈的重症病房在这附近。";
			}
			if (DialogueNumber == 3) {
				EndCutscene();
			}
			break;
		// Untimed. Step 0 locks and idles the player and advances, and the following if runs step
		// 1 in the same call. Step 2 gives the lighter and makes it the current light.
		case CutsceneNumber.Hospital_ICU:
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMove = false;
				Claire.GetComponent <MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				CutsceneRunning = true;
				DialogueNumber++;
			}
			if (DialogueNumber == 1) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：这里真的很黑。";
			}
			if (DialogueNumber == 2) {
				Claire.GetComponent<MainCharacter>().AnimationBody.renderer.material.mainTexture = GetComponent<ClaireAnim>().idleRight[0];
				DialogueText.text = "克莱尔：还好我有打火机。";
				Claire.GetComponent<MainCharacter>().HasLighter = true;
				Claire.GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.Lighter;
				Claire.GetComponent<MainCharacter>().FlashlightOn = true;
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：多谢救我。";
			}
			else if (DialogueNumber == 4) {
				CutsceneTimer -= Time.deltaTime;
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：你从哪儿冒出来的?";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：我非常确定他们不允许动物进这家医院。";
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：不是说我气你在这。";
			}
			else if (DialogueNumber == 8) {
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：我们得到帮助前可以合作一下。";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：但别走散。光靠打火机也看不清多少东西。";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "克莱尔：嗯...我们得把灯都打开，或者找个手电筒什么的。";
			}
			else if (DialogueNumber == 12) {
				Claire.GetComponent <MainCharacter>().CanMove = true;
				EndCutscene();
				CutsceneRunning = false;
			}
			break;
		// Starts at step -2. Step 0 raises CameraShake.WhiteTimer by 1 per second and step 1
		// lowers it. If WhiteTimer began at 0, step 0 (3.5 s at modifier 1) lifts it to 3.5, and
		// the swap below happens 1.5 s into step 1.
		case CutsceneNumber.ShelterStart:
			if (DialogueNumber == -2) {
				Claire.GetComponent <MainCharacter>().CanMove = false;
				CutsceneTimer = 3.5f;
				Timed = true;
				CutsceneRunning = true;
				DialogueNumber++;
			}
			else if (DialogueNumber == -1) {
				DialogueText.text = "克莱尔：这喂饱的小家伙很像那条狗。";
			}
			else if (DialogueNumber == 0) {
				MainCamera.GetComponent<CameraShake>().WhiteTimer += Time.deltaTime;
			}
			else if (DialogueNumber == 1) {
				MainCamera.GetComponent<CameraShake>().WhiteTimer -= Time.deltaTime;
				// Once WhiteTimer is 2 or less, the shelter level replaces MasterLevels[4], the
				// player becomes Young2 with no light, the dog is hidden, and Claire is moved to
				// ShelterTeleport's x. This block repeats every frame for the rest of step 1.
				if (MainCamera.GetComponent<CameraShake>().WhiteTimer <= 2f) {
					map.GetComponent<WorldData>().MasterLevels[4].SetActive(false);
					map.GetComponent<WorldData>().MasterLevels[5].SetActive(true);
					GetComponent<ClaireAnim>().OtherClaire.renderer.material.mainTexture = GetComponent<ClaireAnim>().idle_F2[0];
					GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Young2;
					GetComponent<MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
					GetComponent<MainCharacter>().currentLight = MainCharacter.CurrentLight.None;
					GetComponent<MainCharacter>().HasFlashlight = false;
					GetComponent<MainCharacter>().HasLighter = false;
					GetComponent<MainCharacter>().FlashlightOn = false;
					Anubis.SetActive(false);
					Claire.transform.position = new Vector3(ShelterTeleport.transform.position.x, Claire.transform.position.y, Claire.transform.position.z);
				}
			}
			else if (DialogueNumber == 2) {
				Claire.GetComponent <MainCharacter>().CanMove = true;
				EndCutscene();
			}
			break;
		// Timed dialogue; step 0 leaves CutsceneTimer as it was, and step 5 ends the scene.
		case CutsceneNumber.ShelterMid:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Timed = true;
				DialogueText.text = "声音： 你想要哪只都可以。";
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：但实在太多了。我选不好。";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "声音： 你没准备好的话，今天可以不急着选。";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：不，我准备好了。我只是还需要点时间。";
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "声音： 好，不着急。我们整天都营业。";
			}
			else if (DialogueNumber == 5) {
				EndCutscene();
			}
			break;
		case CutsceneNumber.ShelterCages:
			// The first step only arms a 3.5 s timer and advances, so the first line appears on
			// the next frame.
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：它们看上去都好悲哀...";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "声音： 被关在笼子里你会是什么感觉?";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：...悲哀吧。";
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：我想把它们都带回家！";
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：......";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "声音： 哈哈。我觉得你父母不会同意。";
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "声音： 说到这...要买狗的话得经过你父母的同意。";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：...哦，他们随时就到。";
			}
			else if (DialogueNumber == 9) {
				EndCutscene();
			}
			break;
		// Untimed until step 8, then a white fade that carries the player back to the hospital.
		case CutsceneNumber.ShelterEnd:
			// ShelterRumble loses one volume unit per second for as long as this case runs,
			// whatever the step.
			ShelterRumble.volume -= Time.deltaTime;
			if (DialogueNumber == 0) {
				Claire.GetComponent <MainCharacter>().CanMove = false;
				DialogueNumber++;
				CutsceneRunning = true;
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "声音： 你选好了吗?";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：没。我还是没能拿定主意。";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "声音： 哦。这是个大决定。为何不想一晚先?";
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "声音： 你可以明天再来。";
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "声音： 呃...缺钱。我们不可能永远留着它们。";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：不！我决不会让它们杀了他！我要收养他！";
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：你的耳朵真尖。我打算叫你阿努比斯！";
			}
			else if (DialogueNumber == 8) {
				// Step 8 arms a 4-second timer and turns timing on. Step 9 raises WhiteTimer until
				// it reaches 2, then returns to the hospital: Hospital1 music, a move to
				// PediatricTeleport, SubLevels[0] off and [1] on, and the dog back.
				// Hospital_Pediatrics1 then starts at step 0 with timing still on.
				CutsceneTimer = 4f;
				Timed = true;
				DialogueNumber++;
			}
			else if (DialogueNumber == 9) {
				MainCamera.GetComponent<CameraShake>().WhiteTimer += Time.deltaTime;
				if (MainCamera.GetComponent<CameraShake>().WhiteTimer >= 2f) {
					Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Hospital1;
					Claire.GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().ResetMusic();
					cutsceneNumber = Cutscene.CutsceneNumber.Hospital_Pediatrics1;
					Claire.transform.position = new Vector3(PediatricTeleport.transform.position.x, PediatricTeleport.transform.position.y, PediatricTeleport.transform.position.z);
					map.GetComponent<WorldData>().MasterLevels[4].SetActive(true);
					map.GetComponent<WorldData>().SubLevels[0].SetActive(false);
					map.GetComponent<WorldData>().SubLevels[1].SetActive(true);
					Anubis.SetActive(true);
					DialogueNumber = 0;
				}
			}
			break;
		// PhoneTrigger keeps this scene running and the prompt shown. If the timer runs out on
		// step 1, step 2 is the declined line and step 3 ends the scene. Space and click don't
		// advance while PhoneTrigger is set.
		case CutsceneNumber.Hospital_Call2:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				CutsceneRunning = true;
				PhoneTrigger = true;
				Timed = true;
				DialogueNumber++;
			}
			else if (DialogueNumber == 1) {
				GetComponent<MainCharacter>().PhoneRinger.SetActive(true);
				DialogueText.text = "克莱尔：电话?";
				// The interact key or controller button while the phone rings jumps to step 4, the
				// answered call.
				if (Input.GetKeyDown(Claire.GetComponent<MainCharacter>().main.KeyInteract) || Input.GetKeyDown(Claire.GetComponent<MainCharacter>().main.Controller_Interact)) {
					DialogueNumber = 4;
				}
			}
			else if (DialogueNumber == 2) {
				GetComponent<MainCharacter>().PhoneRinger.SetActive(false);
				DialogueText.text = "克莱尔：不...我不想接。";
			}
			else if (DialogueNumber == 3) {
				EndCutscene();
				// PhoneTrigger is cleared after EndCutscene because it keeps Update running this
				// scene and drawing the interact prompt; the prompt is hidden with it.
				PhoneTrigger = false;
				GetComponent<MainCharacter>().InteractHUD.SetActive(false);
			}
			else if (DialogueNumber == 4) {
				// Answering stops timing and clears PhoneTrigger, so the call advances on input
				// from here; CutsceneRunning from step 0 keeps Update running it.
				GetComponent<MainCharacter>().CanMove = false;
				Timed = false;
				PhoneTrigger = false;
				GetComponent<MainCharacter>().InteractHUD.SetActive(false);
				DialogueNumber++;
			}
			else if (DialogueNumber == 5) {
				GetComponent<MainCharacter>().PhoneRinger.SetActive(false);
				DialogueText.text = "克莱尔：你好?！";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "声音： 出去，克莱尔！";
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：嘿！";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "声音： 克莱尔，听着...";
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：我不知道你是谁，但我们需要帮助！";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：我们在一家医院...";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "声音： 你不该去那儿的，快离开！";
			}
			else if (DialogueNumber == 12) {
				DialogueText.text = "克莱尔：什么?为什么?出什么事了！?";
			}
			else if (DialogueNumber == 13) {
				DialogueText.text = "声音： 你不配去那儿......";
			}
			else if (DialogueNumber == 14) {
				DialogueText.text = "克莱尔：什么?！";
			}
			else if (DialogueNumber == 15) {
				DialogueText.text = "克莱尔：......";
			}
			else if (DialogueNumber == 16) {
				DialogueText.text = "克莱尔：你好！?";
			}
			else if (DialogueNumber == 17) {
				DialogueText.text = "克莱尔：该死。手机又没电了。";
			}
			else if (DialogueNumber == 18) {
				GetComponent<MainCharacter>().CanMove = true;
				EndCutscene();
			}
			break;
		case CutsceneNumber.Hospital_Cafeteria:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：一间灯光明亮的房间...";
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：这间房间感觉很安全...";
			}
			else if (DialogueNumber == 2) {
				// The woof spawns at the dog once per step, behind the same guard the Dog calls
				// use.
				if (!CutsceneAudioTriggered) {
					GameObject woof = Instantiate (AnubisWoof, Anubis.transform.position, Anubis.transform.rotation) as GameObject;
					CutsceneAudioTriggered = true;
				}
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：嗯......";
				Claire.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = Claire.GetComponent<ClaireAnim>().back[0];
			}
			else if (DialogueNumber == 4) {
				Claire.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = Claire.GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：咖啡。";
			}
			else if (DialogueNumber == 5) {
				Claire.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture = Claire.GetComponent<ClaireAnim>().back[0];
				DialogueText.text = "克莱尔：相信我，你不会想喝的。味道跟泥土一样。";
			}
			else if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：不过让我感觉更好点了。";
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：嗯。";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：我不确定大家去哪了。但如果我们能找到楼梯或电梯...";
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：我们就能回妈妈的房间了。";
			}
			else if (DialogueNumber == 10) {
				Claire.GetComponent <MainCharacter>().CanMove = true;
				EndCutscene();
			}
			break;
		// One-call scene: swaps the vent objects and records itself.
		case CutsceneNumber.Hospital_PediatricsDoctor:
			DoctorVent1.SetActive(false);
			DoctorVent2.SetActiveRecursively(true);
			EndCutscene();
			break;
		case CutsceneNumber.Hospital_Pediatrics1:
			if (DialogueNumber == 0) {
				// WhiteTimer runs down by 1 per second during step 0 while OtherClaire is hidden.
				// Step 2 shows her again, frees the player and ends the scene.
				MainCamera.GetComponent<CameraShake>().WhiteTimer -= Time.deltaTime;
				Claire.GetComponent<MainCharacter>().OtherClaire.renderer.enabled = false;
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：......";
			}
			if (DialogueNumber == 1) {
				ClairePediatrics1.SetActive(false);
				ClairePediatrics2.SetActive(true);
				DialogueText.text = "克莱尔：......";
			}
			else if (DialogueNumber == 2) {
				Claire.GetComponent<MainCharacter>().OtherClaire.renderer.enabled = true;
				Claire.GetComponent <MainCharacter>().CanMove = true;
				ClairePediatrics2.SetActive(false);
				EndCutscene();
			}
			break;
		// Barks on step 2 and whines on step 4, once each. Step 5 ends the scene and then enables
		// the vent's DoorTeleport.
		case CutsceneNumber.Hospital_Pediatrics2:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：嗯...我打赌我能钻进那通风口。";
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：为什么所有门都上锁了?";
			}
			if (DialogueNumber == 2 && !CutsceneAudioTriggered) {
				Anubis.GetComponent <Dog>().AnubisBark();
				CutsceneAudioTriggered = true;
			}
			if (DialogueNumber == 3) {
				CutsceneAudioTriggered = false;
				DialogueText.text = "克莱尔：哦，行了，你这胆小鬼。我们不会有事的。";
			}
			if (DialogueNumber == 4 && !CutsceneAudioTriggered) {
				Anubis.GetComponent <Dog>().AnubisWhine();
				CutsceneAudioTriggered = true;
			}
			if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：嘘！那玩意找到我们就完了！跟着我，安妮。";
				CutsceneRunning = false;
				EndCutscene();
				PediatricsVent.GetComponent<DoorTeleport>().enabled = true;
				Claire.GetComponent <MainCharacter>().CanMove = true;
			}
			break;
		case CutsceneNumber.Hospital_Call3:
			break;
		// Opens the school with a black screen, Livingroom reverb and the waking poses. Step 13
		// hands over to the live player and dog and stops the scene without EndCutscene.
		case CutsceneNumber.SchoolStart:
			if (DialogueNumber == 0) {
				Timed = false;
				Blackscreen.renderer.material.color = new Color (0, 0, 0, 1);
				GetComponent<AudioReverbZone>().reverbPreset = AudioReverbPreset.Livingroom;
				CutsceneRunning = true;
				Claire.GetComponent <MainCharacter>().CanMove = false;
				DialogueText.text = "生物老师：...抗体会像任何其他免疫系统回应方式一样立刻使新组织发作。所以我们才特别强调...";
				ClaireSchoolStart.SetActive(true);
				DogSchoolStart.SetActive(true);
			}
			else if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：我讨厌这学校。我想回家。";
			}
			else if (DialogueNumber == 2) {
				DialogueText.text = "生物老师：我们还有一周就...";
			}
			else if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：啊?";
			}
			else if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：什么东西在碰我！?";
			}
			else if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：什么?";
			}
			else if (DialogueNumber == 6) {
				GetComponent<MainCharacter>().AudioPlayer.GetComponent<AudioManager>().Level = AudioManager.level.Calm;
				DialogueText.text = "克莱尔：安妮...我在哪?";
				ClaireSchoolStart.renderer.material = ClaireWakeUp;
			}
			else if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：你是怎么到这的?";
			}
			else if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：灯为什么都关着?";
				// Removing BasicANim stops the dog's own animation, so the sitting material it
				// gets next stays in place.
				Destroy(DogSchoolStart.GetComponent<BasicANim>());
				DogSchoolStart.renderer.material = DogSit;
			}
			else if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：..";
			}
			else if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：啊，别闹！";
			}
			else if (DialogueNumber == 11) {
				DialogueText.text = "克莱尔：嘿，感谢大伙在下课时将我唤醒！ ";
			}
			else if (DialogueNumber == 12) {
				DialogueText.text = "克莱尔：......";
			}
			else if (DialogueNumber == 13) {
				DogSchoolStart.SetActive(false);
				Anubis.SetActive(true);
				DialogueText.text = string.Empty;
				ClaireSchoolStart.SetActive(false);
				Claire.GetComponent<MainCharacter>().graphicType = MainCharacter.GraphicType.Hoodie;
				Claire.GetComponent <MainCharacter>().CanMove = true;
				Claire.GetComponent <MainCharacter>().currentState = MainCharacter.CurrentState.Idle;
				CutsceneRunning = false;
				DialogueNumber = 0;
			}
			break;
		// Plain ifs, so step 0 sets a 3.5 s timer and step 1's line shows in the same call. Step 3
		// sets Map.HospitalInt[2] to 1 and shows Hospital[2]; Hospital_Flashlight step 5 sets them
		// back.
		case CutsceneNumber.ShadowBlockage:
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				Timed = true;
				DialogueNumber++;
			}
			if (DialogueNumber == 1) {
				CutsceneRunning = true;
				DialogueText.text = "克莱尔：我什么都看不见。像这样我们永远不会取得任何进展。 ";
			}
			if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：它们失去电源了吗?不，有些灯还亮着。 ";
			}
			if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：加油。我们找个手电筒吧。 ";
				GetComponent<Map>().HospitalInt[2] = 1;
				GetComponent<Map>().Hospital[2].SetActive(true);
			}
			if (DialogueNumber == 4) {
				EndCutscene();
			}
			break;
		// Raises CutsceneRunning on every frame it runs; step 2 shows PurgatoryObject.
		case CutsceneNumber.Purgatory1:
			CutsceneRunning = true;
			if (DialogueNumber == 0) {
				DialogueText.text = "克莱尔：等等，我的手机！我还要打电话呢。 ";
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：电池寿命为零? ";
			}
			if (DialogueNumber == 2) {
				PurgatoryObject.SetActive(true);
				DialogueText.text = "克莱尔：呃......我的胸口。 ";
			}
			break;
		case CutsceneNumber.Hospital_Glower1:
			// Step 0 forces the player into FirstHide, sets CutsceneMoveTimer to 1 and turns
			// timing on. While step 1 lasts, the monster moves left at 5 units per second. The
			// later phases follow CutsceneMoveTimer, not the step.
			if (DialogueNumber == 0) {
				CutsceneTimer = 3.5f;
				CutsceneRunning = true;
				Timed = true;
				GetComponent<MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：拜托了，阿尼，我们需要避开怪物。 ";
				FirstHide.SetActive(true);
				FirstHide.GetComponent<HidingSpot>().enabled = true;
				FirstHide.GetComponent<HidingSpot>().ForceHide();
				CutsceneMoveTimer = 1f;
				DialogueNumber ++;
			}
			if (DialogueNumber == 1) {
				CutsceneGlower1.SetActive(true);
				CutsceneGlower1.transform.Translate (Vector3.left * 5 * Time.deltaTime);
			}
			
			// CutsceneMoveTimer falls 1 per second from 1, so phases start 1, 3, 5.5, 8 and 10 s
			// after step 0. First come shake and glitch with Panic draining 2 per second, then a
			// still pose with jitter off, then a lunge left at 7 units per second. Next is the
			// reveal, which unhides the player and gives back flashlight and lighter, and last
			// EndCutscene at -9.
			CutsceneMoveTimer -= Time.deltaTime;
			if (CutsceneMoveTimer <= 0f && CutsceneMoveTimer > -2f) {
				CutsceneGlower1.GetComponent<Anim>().AnimState = 3;
				GetComponent<MainCharacter>().MainCamera.GetComponent <CameraShake>().CameraShakeTimer = 1f;
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 1f;
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				GetComponent<MainCharacter>().Panic -= 2*Time.deltaTime;
			}
			if (CutsceneMoveTimer <= -2f && CutsceneMoveTimer >= -4.5f) {
				CutsceneGlower1.GetComponent<Anim>().AnimatedObject.GetComponent<Jitter>().enabled = false;
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 1f;
				CutsceneGlower1.GetComponent<Anim>().AnimState = 4;
			}
			if (CutsceneMoveTimer <= -4.5f && CutsceneMoveTimer >= -7f) {
				CutsceneGlower1.GetComponent<Anim>().AnimatedObject.GetComponent<Jitter>().enabled = true;
				GetComponent<MainCharacter>().GlitchCamera.GetComponent<GlitchTexture>().RumbleTime = 1f;
				CutsceneGlower1.GetComponent<Anim>().AnimState = 3;
				CutsceneGlower1.transform.Translate (Vector3.left * 7 * Time.deltaTime);
			}
			if (CutsceneMoveTimer <= -7f) {
				FirstHide.GetComponent<HidingSpot>().Unhide();
				Claire.GetComponent<MainCharacter>().GlitchCamera.SetActive (true);
				DialogueText.text = "克莱尔：那......那是什么? ";
				CutsceneGlower1.SetActive(false);
				Claire.GetComponent<MainCharacter>().HasFlashlight = true;
				Claire.GetComponent<MainCharacter>().HasLighter = true;
				GetComponent<MainCharacter>().CanMove = true;
			}
			if (CutsceneMoveTimer <= -9f) {
				EndCutscene();
			}
			break;
		// Text-only steps 1 to 5; nothing in this case starts or stops the scene.
		case CutsceneNumber.Statue1:
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：多么跛脚的雕像。 ";
			}
			if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：天才的学习中心。 ";
			}
			if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：啐。 ";
			}
			if (DialogueNumber == 4) {
				DialogueText.text = "克莱尔：我从来没有意识到在黑暗中是多么可怕的事情。 ";
			}
			if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：校长办公室的雕像还在。也许我能找到一些有用的东西。 ";
			}
			break;
		// Step 2 turns on StaticObject for the announcement; step 5 turns it off and blanks the
		// line.
		case CutsceneNumber.PrincipalOffice:
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：什么声音?！";
			}
			if (DialogueNumber == 2) {
				StaticObject.SetActive (true);
			}
			if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：阿尼！贴近我！ ";
			}
			if (DialogueNumber == 4) {
				DialogueText.text = "校长：还有人在学校吗，立刻前往图书馆！ ";
			}
			if (DialogueNumber == 5) {
				DialogueText.text = string.Empty;
				StaticObject.SetActive (false);
			}
			break;
		case CutsceneNumber.Statue2:
			if (DialogueNumber == 1) {
				CutsceneRunning = true;
				DialogueText.text = "克莱尔：废话，废话，废话！ ";
			}
			if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：打开！ ";
			}
			if (DialogueNumber == 3) {
				CutsceneRunning = false;
				DialogueText.text = "克莱尔：唷。 ";
			}
			break;
		// Timed. Step 4 has no branch, so step 3's line stays up for a second period. Step 11
		// stops the scene and resets DialogueNumber without EndCutscene.
		case CutsceneNumber.Library:
			if (DialogueNumber == 0) {
				Timed = true;
				CutsceneRunning = true;
				DialogueText.text = "克莱尔：有人吗?有人在这里吗? ";
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：有人吗——！ ";
			}
			if (DialogueNumber == 2) {
				DialogueText.text = "克莱尔：安尼，有人在这里吗? ";
			}
			if (DialogueNumber == 3) {
				DialogueText.text = "克莱尔：什么人也没看见。他们还会去哪里呢? ";
			}
			if (DialogueNumber == 5) {
				DialogueText.text = "克莱尔：如果我们站在屋顶上，我们就可以看到整个校园。 ";
			}
			if (DialogueNumber == 6) {
				DialogueText.text = "克莱尔：不过，我需要的可不止一个手电筒。 ";
			}
			if (DialogueNumber == 7) {
				DialogueText.text = "克莱尔：嗯... ";
			}
			if (DialogueNumber == 8) {
				DialogueText.text = "克莱尔：在化学课上我们做过用燃烧棒进行能量传输的实验。 ";
			}
			if (DialogueNumber == 9) {
				DialogueText.text = "克莱尔：有可能还剩下一点。 ";
			}
			if (DialogueNumber == 10) {
				DialogueText.text = "克莱尔：我们应该前往那里。 ";
			}
			if (DialogueNumber == 11) {
				DialogueText.text = string.Empty;
				CutsceneRunning = false;
				Timed = false;
				DialogueNumber = 0;
			}
			break;
		// Step 1 opens the three-option menu. Choices 1 and 2 only change the line and keep the
		// menu open; choice 3 clears it, frees the player and stops the scene.
		case CutsceneNumber.ChemistryRoom:
			if (DialogueNumber == 0) {
				CutsceneRunning = true;
				Claire.GetComponent<MainCharacter>().CanMove = false;
				DialogueText.text = "克莱尔：他拿着一盒燃烧棒。 ";
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：他一动不动。 ";
				DialogueOption = true;
				DialogueOption1.GetComponent <UILabel> ().text = "1.抓住燃烧棒。 "; 
				DialogueOption2.GetComponent <UILabel> ().text = "2.试着和他交谈。 "; 
				DialogueOption3.GetComponent <UILabel> ().text = "3.戳他。 "; 
				if(DialogueSelected == 1) {
					DialogueText.text = "克莱尔：爸！妈！";
				}
				if(DialogueSelected == 2) {
					DialogueText.text = "克莱尔：嘿！你醒了?....你还活着吗? ";
				}
				if(DialogueSelected == 3) {
					DialogueText.text = "克莱尔：......";
					ClearDialogueOptions();
					DialogueText.text = string.Empty;
					MoveRequired = false;
					GetComponent<MainCharacter>().CanMove = true;
					CutsceneRunning = false;
					DialogueOption = false;
				}
			}
			if (DialogueNumber == 2) {
			}
			break;
		// Step 1 releases the player and stops the scene while its line remains.
		case CutsceneNumber.Stairwell:
			if (DialogueNumber == 0) {
				DialogueText.text = "克莱尔：出什么鬼事情！楼梯怎么会凭空消失！ ";
				CutsceneRunning = true;
				Claire.GetComponent<MainCharacter>().CanMove = false;
			}
			if (DialogueNumber == 1) {
				DialogueText.text = "克莱尔：我现在该怎么办? ";
				CutsceneRunning = false;
				Claire.GetComponent<MainCharacter>().CanMove = true;
			}
			break;
		// Floor menu, shown every frame this case runs. A new floor sets TeleportTo, ElevatorTimer
		// and a 0.75 s camera shake, then closes the menu. Choosing the current floor only shows a
		// line and keeps the menu open.
		case CutsceneNumber.Elevator:
			ElevatorLevel = elevator.GetComponent <Elevator>().TeleportTo;
			DialogueOption = true;
			DialogueOption1.GetComponent <UILabel> ().text = "1.一楼。 "; 
			DialogueOption2.GetComponent <UILabel> ().text = "2.二楼。 "; 
			DialogueOption3.GetComponent <UILabel> ().text = "3.三楼。 ";
			// Floor 1 also needs HasElevatorKey. On floor 1 without the key both messages apply;
			// the key message is written last and closes the menu, leaving TeleportTo at 1.
			if(DialogueSelected == 1) {
				if(ElevatorLevel == 1) {
					DialogueText.text = "克莱尔：我已经在一楼了。 ";
				}
				if(GetComponent<MainCharacter>().HasElevatorKey && ElevatorLevel != 1) {
					elevator.GetComponent <Elevator>().TeleportTo = 1;
					DialogueOption = false;
					// A WaterRising of -1 gives a 15 s ride and 1 gives 5 s; any other value
					// leaves ElevatorTimer as it was.
					if(elevator.GetComponent <Elevator>().WaterRising == -1) {
						elevator.GetComponent <Elevator>().ElevatorTimer = 15f;
					}
					if(elevator.GetComponent <Elevator>().WaterRising == 1) {
						elevator.GetComponent <Elevator>().ElevatorTimer = 5f;
					}
					MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 0.75f;
				}
				if(!GetComponent<MainCharacter>().HasElevatorKey) {
					DialogueOption = false;
					DialogueText.text = "克莱尔：那个按钮不起作用。看起来我需要一把钥匙。 ";
				}
			}
			if(DialogueSelected == 2) {
				if(ElevatorLevel != 2) {
					MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 0.75f;
					elevator.GetComponent <Elevator>().ElevatorTimer = 5f;
					elevator.GetComponent <Elevator>().TeleportTo = 2;
					DialogueOption = false;
				}
				if(ElevatorLevel == 2) {
					DialogueText.text = "克莱尔：我已经在二楼了。 ";
				}
			}
			if(DialogueSelected == 3) {
				if(ElevatorLevel != 3) {
					MainCamera.GetComponent<CameraShake>().CameraShakeTimer = 0.75f;
					elevator.GetComponent <Elevator>().ElevatorTimer = 5f;
					elevator.GetComponent <Elevator>().TeleportTo = 3;
					DialogueOption = false;
				}
				// Choosing floor 3 while on it rewrites the 5 s timer and TeleportTo but leaves
				// the menu open, as floor 2 does.
				if(ElevatorLevel == 3) {
					elevator.GetComponent <Elevator>().ElevatorTimer = 5f;
					elevator.GetComponent <Elevator>().TeleportTo = 3;
					DialogueText.text = "克莱尔：我已经在三楼了。 ";
				}
			}
			// A choice that closes the menu ends the scene; a new floor starts the ride.
			if(!DialogueOption) {
				// Example: on floor 2, choosing 3 sets TeleportTo to 3, so ElevatorMoving is true.
				// The no-key case on floor 2 leaves TeleportTo at 2, so it is false.
				elevator.GetComponent <Elevator>().ElevatorMoving = elevator.GetComponent <Elevator>().TeleportTo != ElevatorLevel;
				DialogueSelected = 0;
				CutsceneRunning = false;
				cutsceneNumber = Cutscene.CutsceneNumber.None;
			}
			break;
		}
	}
	/// <summary>
	/// Starts a 1.8 s fade at +0.6 alpha per second. That covers 1.08, enough to go from 0 to fully
	/// visible, and Update clamps the result to 1.
	/// </summary>
	public void FadeTextIn() {
		FadeSpeed = 0.6f;
		FadeTimer = 1.8f;
	}
	/// <summary>
	/// Sets the text opaque and starts the same 1.8 s fade downward at 0.6 per second.
	/// </summary>
	public void FadeTextOut() {
		DialogueText.renderer.material.color = new Color (1, 1, 1, 1);
		FadeSpeed = -0.6f;
		FadeTimer = 1.8f;
	}
	/// <summary>
	/// Resets the step and selection to 0 and main's menu choice to 1. Each caller in this class
	/// clears DialogueOption itself.
	/// </summary>
	public void ClearDialogueOptions() {
		DialogueNumber = 0;
		DialogueSelected = 0;
		Claire.GetComponent <MainCharacter>().main.DialogueChoiceID = 1;
	}
	/// <summary>
	/// Shows or hides the option menu from DialogueOption every frame; while it is hidden, all
	/// three colliders are disabled.
	/// </summary>
	void dialogueOptions() {
		if(!DialogueOption) {
			DialogueObject.SetActive(false);
			DialogueOption1.GetComponent <BoxCollider>().enabled = false;
			DialogueOption2.GetComponent <BoxCollider>().enabled = false;
			DialogueOption3.GetComponent <BoxCollider>().enabled = false;
		}
		if(DialogueOption) {
			DialogueObject.SetActive(true);
			// Keys 1 to 3 set DialogueSelected on Claire's Cutscene component, which the menu
			// cases read on their next call.
			if (Input.GetKeyDown (KeyCode.Alpha1)) {
				Claire.GetComponent<Cutscene>().DialogueSelected = 1;
			}
			if (Input.GetKeyDown (KeyCode.Alpha2)) {
				Claire.GetComponent<Cutscene>().DialogueSelected = 2;			}
			if (Input.GetKeyDown (KeyCode.Alpha3)) {
				Claire.GetComponent<Cutscene>().DialogueSelected = 3;
			}
			// While the menu is shown, each option's collider is reset every frame to 550 by 40,
			// centred at x 270, and enabled.
			DialogueOption1.GetComponent <BoxCollider>().center = new Vector3 (270, 0, 0);
			DialogueOption2.GetComponent <BoxCollider>().center = new Vector3 (270, 0, 0);
			DialogueOption3.GetComponent <BoxCollider>().center = new Vector3 (270, 0, 0);
			DialogueOption1.GetComponent <BoxCollider>().size = new Vector3 (550, 40, 1);
			DialogueOption2.GetComponent <BoxCollider>().size = new Vector3 (550, 40, 1);
			DialogueOption3.GetComponent <BoxCollider>().size = new Vector3 (550, 40, 1);
			DialogueOption1.GetComponent <BoxCollider>().enabled = true;
			DialogueOption2.GetComponent <BoxCollider>().enabled = true;
			DialogueOption3.GetComponent <BoxCollider>().enabled = true;
		}
	}
	/// <summary>
	/// Per-frame driver. The menu, typing, fades, timers and camera move run every frame; scene
	/// steps run only while CutsceneRunning or PhoneTrigger is set.
	/// </summary>
	void Update () {
		dialogueOptions();
		animateText();
		DialogueTextLength = DialogueText.text.Length;
		if (FadeTimer > 0) {
			FadeTimer -= Time.deltaTime;
			// The += inside the call adds this frame's change first; the clamped result is then
			// stored, so DialogueTextAlpha stays in 0..1.
			DialogueTextAlpha = Mathf.Clamp(DialogueTextAlpha += FadeSpeed * Time.deltaTime, 0 , 1);
			DialogueText.renderer.material.color = new Color (1, 1, 1, DialogueTextAlpha);
		}
		if (TutorialTextTimer > 0 ) {
			TutorialTextTimer -= Time.deltaTime;
			if (TutorialTextTimer <= 0) {
				TutorialText.text = string.Empty;
			}
		}
		if (MoveCameraToZero) {
			disMoved += Time.deltaTime * moveSpeed;
			// Lerp clamps its fraction at 1, so the camera ends exactly on MoveEnd and the x
			// comparison then stops the move. disMoved is only increased here, so a move starts
			// from whatever fraction it holds.
			MainCamera.transform.localPosition = Vector3.Lerp(MoveStart, MoveEnd, disMoved);
			if (MainCamera.transform.localPosition.x == MoveEnd.x) {
				MoveCameraToZero = false;
			}
		}
		if(PhoneTrigger) {
			// The prompt is placed 3.5 units above this object on every frame the phone scene
			// runs.
			GetComponent<MainCharacter>().InteractHUD.transform.position = new Vector3 (transform.position.x, transform.position.y + 3.5f, transform.position.z);
			GetComponent<MainCharacter>().InteractHUD.SetActiveRecursively(true);
		}
		if( OtherDialogue ) {
			// Same assign-then-clamp pattern, keeping DialogueTimer in 0..6.
			DialogueTimer = Mathf.Clamp (DialogueTimer -= Time.deltaTime, 0, 6);
			if (DialogueTimer <= 0) {
				OtherDialogue = false;
				DialogueText.text = string.Empty;
			}
		}
		if (DragNumber <= 0) {
			// Setting 100 rather than resetting to 3 keeps DragObject from being reactivated on
			// later frames.
			DragNumber = 100;
			DragObject.SetActiveRecursively(true);
		}
		// On any step change the text drops to half alpha. The line after it raises alpha by 3 per
		// second, so it is back to full after about 1/6 second. Because this runs after the fade
		// block, it also overrides FadeTextIn and FadeTextOut on any frame where both apply. A new
		// step also re-arms the one-shot sound guard.
		if (DialogueNumber != OldDialogueNumber) {
			DialogueText.renderer.material.color = new Color (1, 1, 1, .5f);
			CutsceneAudioTriggered = false;
		}
		DialogueText.renderer.material.color = new Color (1, 1, 1, DialogueText.renderer.material.color.a + 3*Time.deltaTime);
		OldDialogueNumber = DialogueNumber;
		// The HUD sits to the right of the text start by 0.38 units per character. A 10-character
		// line at x -13 puts it at -9.2, at depth 10.8.
		DialogueHUD.transform.localPosition = new Vector3 (DialogueText.transform.localPosition.x + 0.38f*DialogueTextLength, DialogueText.transform.localPosition.y, 10.8f);
		// Hidden when no scene runs or the line is blank; the block below switches it on only for
		// untimed lines while ShowDialogueHUD is set.
		if(!CutsceneRunning || DialogueText.text == string.Empty) {
			DialogueHUD.SetActive(false);
		}
		if (CutsceneRunning || PhoneTrigger) {
			// A running scene with the player locked holds ClaireAnim in state 4.
			if(CutsceneRunning && !GetComponent<MainCharacter>().CanMove) {
				GetComponent<ClaireAnim>().AnimState = 4;
			}
			if (!Timed && DialogueText.text != string.Empty && ShowDialogueHUD) {
				DialogueHUD.SetActive(true);
			}
			DialogueDelay -= Time.deltaTime;
			// CheckDialogue runs before the timer, so a step that sets CutsceneTimer gets its full
			// value before the first drain.
			CheckDialogue();
			if(Timed) {
				CutsceneTimer -= DialogueSpeedModifier*Time.deltaTime;
				// When the timer expires it is reset to 3.5 and the step advances; a step that
				// manages its own timer overwrites that value on its next call.
				if (CutsceneTimer <= 0) {
					CutsceneTimer = 3.5f;
					DialogueNumber ++;
				}
			}
			// Manual advance by Space, left click or the controller accept button, one step per
			// press. It works only when no phone, menu or timer is in play.
			if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(GetComponent<MainCharacter>().main.Controller_Accept)) {
				if(!PhoneTrigger && !DialogueOption && !Timed) {
					DialogueNumber ++;
					DialogueDelay = 0.1f;
				}
			}
		}
	}
}
