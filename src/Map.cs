/*
 * Tracks where the player is on a set of in-game maps, which rooms have been discovered, and where
 * a position marker sits inside the current room. MasterLocationID picks the map set: 1 to 4 have
 * room lists, and -1 to -6 are states with no map. CurrentLocationID picks the room inside that
 * set. UpdateMap reads both IDs to reveal and tint the room, flag it as unlocked and set the label
 * text. Update then runs every frame and places ClaireCurrent inside that room. SaveMaps and
 * LoadMapFromSave copy the unlock arrays to and from PlayerPrefs, and LoadMaps turns the loaded
 * flags back into visible markers.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	
	/// <summary>
	/// Update moves this object in the current room's local space and reparents it under the active
	/// map. ClaireGraphic is then drawn at its world position.
	/// </summary>
	public GameObject ClaireCurrent;
	/// <summary>
	/// Shown only while MasterLocationID is above zero; Update toggles it every frame.
	/// </summary>
	public GameObject ClaireGraphic;
	/// <summary>
	/// Room marker chosen by the last UpdateMap call. While it is null, Update skips all marker
	/// placement.
	/// </summary>
	public GameObject CurrentMapobject;
	/// <summary>
	/// Fraction along the room's long axis used by Update; 0 and 1 are the two ends and 0.5 is the
	/// centre.
	/// </summary>
	public float RoomPosition;
	/// <summary>
	/// Recomputed every frame as the room's local x scale times 10. It keeps the sign of that
	/// scale, so a mirrored room gives a negative value.
	/// </summary>
	public float CurrentMapScale;
	
	/// <summary>
	/// Holds the UILabel whose text UpdateMap sets. Update forces its scale to 0.01 every frame.
	/// </summary>
	public GameObject Location;
	/// <summary>
	/// Map set selector. A positive n uses Maps[n-1], MapBGs[n-1] and the MapObjects array with
	/// suffix n (no suffix for 1). Values from -1 to -6 mean no map.
	/// </summary>
	public int MasterLocationID;
	/// <summary>
	/// Index into the room array of the current set. When MasterLocationID is 1 to 4 it must be
	/// below that array's length, or the lookups in UpdateMap throw.
	/// </summary>
	public int CurrentLocationID;
	
	/// <summary>
	/// Backgrounds, one per map set, indexed like Maps. ResetColor also uses the fixed index 9 for
	/// state -6.
	/// </summary>
	public GameObject[] MapBGs;
	
	/// <summary>
	/// One parent object per map set. ResetColor and ActivateMap keep exactly one of them active,
	/// and Update parents the marker under the active one.
	/// </summary>
	public GameObject[] Maps;
	
	/// <summary>
	/// Each MapObjects array pairs by index with the unlock array that has the same suffix.
	/// LoadMaps walks the unlock array and indexes the object array, so each object array must be
	/// at least as long as its unlock array.
	/// </summary>
	public GameObject[] MapObjects;
	/// <summary>
	/// 1 means the room has been visited; LoadMaps ignores any other value. UpdateMap sets the flag
	/// and SaveMaps persists it.
	/// </summary>
	public int[] MapObjectsUnlocks;
	public GameObject[] MapObjects2;
	public int[] MapObjectsUnlocks2;
	public GameObject[] MapObjects3;
	public int[] MapObjectsUnlocks3;
	public GameObject[] MapObjects4;
	public int[] MapObjectsUnlocks4;
	public GameObject[] MapObjects5;
	public int[] MapObjectsUnlocks5;
	public GameObject[] MapObjects6;
	public int[] MapObjectsUnlocks6;
	public GameObject[] MapObjects7;
	public int[] MapObjectsUnlocks7;
	public GameObject[] MapObjects8;
	public int[] MapObjectsUnlocks8;
	public GameObject[] MapObjects9;
	public int[] MapObjectsUnlocks9;

	/// <summary>
	/// Indexed by FoundID in AreaFound.
	/// </summary>
	public GameObject[] MapUnlocks;
	public int[] MapStatus;
	
	/// <summary>
	/// Each of the Hospital, School and Apartment groups pairs an object array with an int array. A
	/// 1 in the int array turns on the matching object in LoadMaps, and the values are saved under
	/// their own key tags.
	/// </summary>
	public GameObject[] Hospital;
	public int[] HospitalInt;
	
	public GameObject[] School;
	public int[] SchoolInt;
	
	public GameObject[] Apartment;
	public int[] ApartmentInt;
	
	public int CurrentMap;
	public int CurrentRoom;
	
	/// <summary>
	/// Must be a valid index into MapUnlocks before AreaFound runs.
	/// </summary>
	public int FoundID;
	public int CheckMapID;
	public float FadeTextTimer;
	int temp = 0;
	
	/// <summary>
	/// Zero-based index into Maps for ActivateMap, unlike MasterLocationID, which is offset by one.
	/// </summary>
	public int ChangeMap;
	
	/// <summary>
	/// Shared position counter for the foreach loops below. foreach gives no index, so every loop
	/// resets this to 0 before it starts.
	/// </summary>
	int index;
	
	/// <summary>
	/// Both IDs start at -1, so the first UpdateMap call shows the no-map text and selects no room.
	/// CurrentMapobject stays null until a real room is chosen.
	/// </summary>
	void Awake(){
		
		MasterLocationID = -1;
		CurrentLocationID = -1;
		UpdateMap();
		CheckMap();
		
	}
	
	/// <summary>
	/// Shows only the active map set and its background. Values 0 and below -6 leave everything as
	/// it is. Example: MasterLocationID 3 hides every map and background, then shows Maps[2] and
	/// MapBGs[2].
	/// </summary>
	public void ResetColor(){
		
		if (MasterLocationID >= 1){
			foreach (GameObject MapX in Maps){
				MapX.SetActive(false);
			}
			// The one-based set ID becomes a zero-based index here; Maps and MapBGs need at least
			// MasterLocationID entries.
			Maps[MasterLocationID -1].SetActive(true);
		
			foreach (GameObject MapX in MapBGs){
				MapX.SetActive(false);
			}
			MapBGs[MasterLocationID -1].SetActive(true);
		}
		else if (MasterLocationID == -6){
			
			foreach (GameObject MapX in MapBGs){
				MapX.SetActive(false);
			}
			MapBGs[9].SetActive(true);
		}
		
		else if (MasterLocationID <= -1 && MasterLocationID >= -5){
			
			Maps[0].SetActive(false);
			Maps[1].SetActive(false);
			Maps[2].SetActive(false);
			Maps[3].SetActive(false);
			Maps[4].SetActive(false);
			Maps[5].SetActive(false);
			Maps[6].SetActive(false);
			Maps[7].SetActive(false);
			Maps[8].SetActive(false);
			
			MapBGs[0].SetActive(false);
			MapBGs[1].SetActive(false);
			MapBGs[2].SetActive(false);
			MapBGs[3].SetActive(false);
			MapBGs[9].SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Writes each flag under the key PlayerNumber + tag + index. Example: PlayerNumber 2 and entry
	/// 2 of MapObjectsUnlocks3 give the key "2MapUnlock32". The array lengths decide how many keys
	/// are written, so LoadMapFromSave must run with arrays of the same lengths.
	/// </summary>
	public void SaveMaps(){
	
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock1" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks2){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock2" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks3){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock3" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks4){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock4" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks5){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock5" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks6){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock6" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks7){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock7" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks8){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock8" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in MapObjectsUnlocks9){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "MapUnlock9" + index, MapValue);
			index++;
		}index= 0;
		
		foreach (int MapValue in HospitalInt){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "HospitalInt" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in SchoolInt){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "SchoolInt" + index, MapValue);
			index++;
		}index= 0;
		foreach (int MapValue in ApartmentInt){
			PlayerPrefs.SetInt( GetComponent<SaveData>().PlayerNumber + "ApartmentInt" + index, MapValue);
			index++;
		}
		
		
	}

	/// <summary>
	/// Reads the flags back from the same keys SaveMaps writes. Writing elements of an array while
	/// a foreach runs over it is allowed, because only the loop variable is read-only. A key that
	/// was never saved reads as PlayerPrefs.GetInt's default of 0, which leaves that entry locked.
	/// </summary>
	public void LoadMapFromSave(){
		
		
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks){
			MapObjectsUnlocks[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock1" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks2){
			MapObjectsUnlocks2[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock2" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks3){
			MapObjectsUnlocks3[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock3" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks4){
			MapObjectsUnlocks4[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock4" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks5){
			MapObjectsUnlocks5[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock5" + index);
			index++;
		}index = 0;
		foreach (int MapValue in MapObjectsUnlocks6){
			MapObjectsUnlocks6[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock6" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks7){
			MapObjectsUnlocks7[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock7" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks8){
			MapObjectsUnlocks8[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock8" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks9){
			MapObjectsUnlocks9[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "MapUnlock9" + index);
			index++;
		}
		index = 0;
		
		foreach (int MapValue in HospitalInt){
			HospitalInt[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "HospitalInt" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in SchoolInt){
			SchoolInt[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "SchoolInt" + index);
			index++;
		}
		index = 0;
		foreach (int MapValue in ApartmentInt){
			ApartmentInt[index] = PlayerPrefs.GetInt(GetComponent<SaveData>().PlayerNumber + "ApartmentInt" + index);
			index++;
		}
		// Runs only after every array is filled, so the scene objects match the loaded flags.
		LoadMaps();
			
	}
	
	/// <summary>
	/// Only ever activates objects. Entries that are not 1 are left in whatever state they already
	/// have, so calling this again does not hide anything.
	/// </summary>
	public void LoadMaps(){
		
		index = 0;
		foreach (int MapValue in HospitalInt){
			if (MapValue == 1){
				Hospital[index].SetActive(true);
			}
			index++;
		}
		index = 0;
		foreach (int MapValue in SchoolInt){
			if (MapValue == 1){
				School[index].SetActive(true);
			}
			index++;
		}
		index = 0;
		foreach (int MapValue in ApartmentInt){
			if (MapValue == 1){
				Apartment[index].SetActive(true);
			}
			index++;
		}
		index = 0;
		foreach (int MapValue in MapObjectsUnlocks){
			if (MapValue == 1){
				
				MapObjects[index].SetActive(true);
				// Visited rooms get a green tint at 0.7 alpha. The room being stood in gets opaque
				// white in UpdateMap, which keeps the two looking different. Reading
				// renderer.material gives this object its own material instance, and the shader
				// must expose "_TintColor".
				MapObjects[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks2){
			if (MapValue == 1){
				
				MapObjects2[index].SetActive(true);
				MapObjects2[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks3){
			if (MapValue == 1){
				
				MapObjects3[index].SetActive(true);
				MapObjects3[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks4){
			if (MapValue == 1){
				
				MapObjects4[index].SetActive(true);
				MapObjects4[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks5){
			if (MapValue == 1){
				
				MapObjects5[index].SetActive(true);
				MapObjects5[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks6){
			if (MapValue == 1){
				
				MapObjects6[index].SetActive(true);
				MapObjects6[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks7){
			if (MapValue == 1){
				
				MapObjects7[index].SetActive(true);
				MapObjects7[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks8){
			if (MapValue == 1){
				
				MapObjects8[index].SetActive(true);
				MapObjects8[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}index=0;
		foreach (int MapValue in MapObjectsUnlocks9){
			if (MapValue == 1){
				
				MapObjects9[index].SetActive(true);
				MapObjects9[index].renderer.material.SetColor("_TintColor", new Color(0, 1, 0, 0.7f));
			}
			index ++;
		}
	}
	
	public void LoadMapStatus(){
	}
	
	/// <summary>
	/// Hides every map, then shows Maps[ChangeMap]. ChangeMap must be a valid index.
	/// </summary>
	public void ActivateMap(){
		
		foreach (GameObject MapX in Maps){
			MapX.SetActive(false);
		}
		Maps[ChangeMap].SetActive(true);
	}
	
	/// <summary>
	/// The negative-state checks are separate ifs, so every match runs and the last match wins.
	/// Example: CurrentLocationID -3 with MasterLocationID -5 first sets the -5 text, then the -3
	/// text replaces it. The -1 check heads an else-if chain. When either ID is -1, the no-map text
	/// is set and no room is selected. Otherwise MasterLocationID 1 to 4 picks a room array.
	/// </summary>
	public void UpdateMap(){
		
		if (CurrentLocationID == -6 || MasterLocationID == -6){
			Location.GetComponent<UILabel>().text = string.Empty;
		}if (CurrentLocationID == -5 || MasterLocationID == -5){
			Location.GetComponent<UILabel>().text = "医院，电梯。\n无地图可用。 ";
		}if (CurrentLocationID == -4 || MasterLocationID == -4){
			Location.GetComponent<UILabel>().text = "医院，第8楼。\n无地图可用。 ";
		}if (CurrentLocationID == -3 || MasterLocationID == -3){
			Location.GetComponent<UILabel>().text = "医院，第7楼。\n无地图可用。 ";
		}if (CurrentLocationID == -2 || MasterLocationID == -2){
			Location.GetComponent<UILabel>().text = "?????????";
		}
		// Any -1 ends here, even after an earlier negative state has set its text. Example:
		// MasterLocationID -4 with CurrentLocationID -1 ends up showing the -1 text.
		if (CurrentLocationID == -1 || MasterLocationID == -1){
			Location.GetComponent<UILabel>().text = "无地图可用。 ";
		}
		
		else if (MasterLocationID == 1){
			
			// Reveals the room, records it as the marker target for Update, and sets its unlock
			// flag so the next SaveMaps persists it. The opaque white tint marks it as the room
			// currently occupied.
			MapObjects[CurrentLocationID].SetActive(true);
			
			Debug.Log("CurrentLocationID： " + CurrentLocationID);
			CurrentMapobject = MapObjects[CurrentLocationID];
			MapObjectsUnlocks[CurrentLocationID] = 1;
			MapObjects[CurrentLocationID].renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 1));
			
			// Every index has its own label text. An index with no case here leaves the label as
			// it was.
			if (CurrentLocationID == 0){
				Location.GetComponent<UILabel>().text = "急诊室，南外科室 ";
			}if (CurrentLocationID == 1){
				Location.GetComponent<UILabel>().text = "急诊室，南大厅";
			}if (CurrentLocationID == 2){
				Location.GetComponent<UILabel>().text = "ER，阻塞大厅";
			}if (CurrentLocationID == 3){
				Location.GetComponent<UILabel>().text = "ER，中央大厅";
			}if (CurrentLocationID == 4){
				Location.GetComponent<UILabel>().text = "ER，暗黑大厅";
			}if (CurrentLocationID == 5){
				Location.GetComponent<UILabel>().text = "ER，东部大厅";
			}if (CurrentLocationID == 6){
				Location.GetComponent<UILabel>().text = "ER，东南大厅";
			}if (CurrentLocationID == 7){
				Location.GetComponent<UILabel>().text = "普通入口";
			}if (CurrentLocationID == 8){
				Location.GetComponent<UILabel>().text = "入口，礼品店";
			}if (CurrentLocationID == 9){
				Location.GetComponent<UILabel>().text = "入口，灯笼";
			}if (CurrentLocationID == 10){
				Location.GetComponent<UILabel>().text = "入口，办公室";
			}if (CurrentLocationID == 11){
				Location.GetComponent<UILabel>().text = "入口，医生办公室";
			}if (CurrentLocationID == 12){
				Location.GetComponent<UILabel>().text = "入口，男卫生间";
			}if (CurrentLocationID == 13){
				Location.GetComponent<UILabel>().text = "入口，女卫生间";
			}if (CurrentLocationID == 14){
				Location.GetComponent<UILabel>().text = "ER，北部大厅";
			}if (CurrentLocationID == 15){
				Location.GetComponent<UILabel>().text = "ER，北手术室";
			}if (CurrentLocationID == 16){
				Location.GetComponent<UILabel>().text = "ICU，主过道";
			}if (CurrentLocationID == 17){
				Location.GetComponent<UILabel>().text = "ICU，阻塞过道";
			}if (CurrentLocationID == 18){
				Location.GetComponent<UILabel>().text = "ICU，东部大厅";
			}if (CurrentLocationID == 19){
				Location.GetComponent<UILabel>().text = "ICU，东北大厅";
			}if (CurrentLocationID == 20){
				Location.GetComponent<UILabel>().text = "ICU，北大厅";
			}if (CurrentLocationID == 21){
				Location.GetComponent<UILabel>().text = "ICU，南大厅";
			}if (CurrentLocationID == 22){
				Location.GetComponent<UILabel>().text = "ICU，西南大厅";
			}if (CurrentLocationID == 23){
				Location.GetComponent<UILabel>().text = "ICU，西部大厅";
			}if (CurrentLocationID == 24){
				Location.GetComponent<UILabel>().text = "ER入口，过道";
			}if (CurrentLocationID == 25){
				Location.GetComponent<UILabel>().text = "ER入口，休息室";
			}if (CurrentLocationID == 26){
				Location.GetComponent<UILabel>().text = "ICU，死路";
			}if (CurrentLocationID == 27){
				Location.GetComponent<UILabel>().text = "ICU，储藏室";
			}if (CurrentLocationID == 28){
				Location.GetComponent<UILabel>().text = "ICU，101室";
			}if (CurrentLocationID == 29){
				Location.GetComponent<UILabel>().text = "ICU，102室";
			}if (CurrentLocationID == 30){
				Location.GetComponent<UILabel>().text = "ICU，105室";
			}if (CurrentLocationID == 31){
				Location.GetComponent<UILabel>().text = "ER入口，更衣室";
			}if (CurrentLocationID == 32){
				Location.GetComponent<UILabel>().text = "ICU，103室";
			}if (CurrentLocationID == 33){
				Location.GetComponent<UILabel>().text = "ICU，西部大厅";
			}if (CurrentLocationID == 34){
				Location.GetComponent<UILabel>().text = "ICU，西储藏室";
			}
		}
		
		else if (MasterLocationID == 2){
			MapObjects2[CurrentLocationID].SetActive(true);
			
			CurrentMapobject = MapObjects2[CurrentLocationID];
			MapObjectsUnlocks2[CurrentLocationID] = 1;
			MapObjects2[CurrentLocationID].renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 1));
			
			if (CurrentLocationID == 0){
				Location.GetComponent<UILabel>().text = "小儿科，长期护理";
			}if (CurrentLocationID == 1){
				Location.GetComponent<UILabel>().text = "小儿科，北大厅";
			}if (CurrentLocationID == 2){
				Location.GetComponent<UILabel>().text = "小儿科，东大厅";
			}if (CurrentLocationID == 3){
				Location.GetComponent<UILabel>().text = "小儿科，104室 - 阿里的房间";
			}if (CurrentLocationID == 4){
				Location.GetComponent<UILabel>().text = "小儿科，101室";
			}if (CurrentLocationID == 5){
				Location.GetComponent<UILabel>().text = "小儿科，102室";
			}if (CurrentLocationID == 6){
				Location.GetComponent<UILabel>().text = "小儿科，104室";
			}if (CurrentLocationID == 7){
				Location.GetComponent<UILabel>().text = "小儿科，110室 - 上锁";
			}if (CurrentLocationID == 8){
				Location.GetComponent<UILabel>().text = "小儿科，105室";
			}if (CurrentLocationID == 9){
				Location.GetComponent<UILabel>().text = "小儿科，医生办公室";
			}if (CurrentLocationID == 10){
				Location.GetComponent<UILabel>().text = "小儿科，西南大厅";
			}if (CurrentLocationID == 11){
				Location.GetComponent<UILabel>().text = "小儿科，西南区";
			}if (CurrentLocationID == 12){
				Location.GetComponent<UILabel>().text = "小儿科，西北大厅";
			}if (CurrentLocationID == 13){
				Location.GetComponent<UILabel>().text = "小儿科，西北区";
			}if (CurrentLocationID == 14){
				Location.GetComponent<UILabel>().text = "小儿科，自助大厅";
			}if (CurrentLocationID == 15){
				Location.GetComponent<UILabel>().text = "小儿科，普通";
			}if (CurrentLocationID == 16){
				Location.GetComponent<UILabel>().text = "小儿科，中西大厅";
			}if (CurrentLocationID == 17){
				Location.GetComponent<UILabel>().text = "小儿科，中北大厅";
			}if (CurrentLocationID == 18){
				Location.GetComponent<UILabel>().text = "小儿科，中东大厅";
			}if (CurrentLocationID == 19){
				Location.GetComponent<UILabel>().text = "小儿科，贮藏室";
			}if (CurrentLocationID == 20){
				Location.GetComponent<UILabel>().text = "小儿科，游戏室";
			}if (CurrentLocationID == 21){
				Location.GetComponent<UILabel>().text = "小儿科，101室卫生间";
			}if (CurrentLocationID == 22){
				Location.GetComponent<UILabel>().text = "小儿科，102室卫生间";
			}if (CurrentLocationID == 23){
				Location.GetComponent<UILabel>().text = "小儿科，103室卫生间";
			}if (CurrentLocationID == 24){
				Location.GetComponent<UILabel>().text = "小儿科，104室卫生间";
			}if (CurrentLocationID == 25){
				Location.GetComponent<UILabel>().text = "小儿科，105室卫生间";
			}if (CurrentLocationID == 26){
				Location.GetComponent<UILabel>().text = "小儿科，106室卫生间";
			}if (CurrentLocationID == 27){
				Location.GetComponent<UILabel>().text = "小儿科，107室卫生间";
			}if (CurrentLocationID == 28){
				Location.GetComponent<UILabel>().text = "小儿科，西大厅";
			}if (CurrentLocationID == 29){
				Location.GetComponent<UILabel>().text = "小儿科，109室";
			}if (CurrentLocationID == 30){
				Location.GetComponent<UILabel>().text = "小儿科，107室";
			}if (CurrentLocationID == 31){
				Location.GetComponent<UILabel>().text = "小儿科，108室";
			}if (CurrentLocationID == 32){
				Location.GetComponent<UILabel>().text = "小儿科，南大厅";
			}if (CurrentLocationID == 33){
				Location.GetComponent<UILabel>().text = "小儿科，103室";
			}if (CurrentLocationID == 34){
				Location.GetComponent<UILabel>().text = "小儿科，护士间";
			}
		}
		
		else if (MasterLocationID == 3){
			
			MapObjects3[CurrentLocationID].SetActive(true);
			
			CurrentMapobject = MapObjects3[CurrentLocationID];
			MapObjectsUnlocks3[CurrentLocationID] = 1;
			MapObjects3[CurrentLocationID].renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 1));
			
			if (CurrentLocationID == 0){
				Location.GetComponent<UILabel>().text = "病人护理，西大厅";
			}if (CurrentLocationID == 1){
				Location.GetComponent<UILabel>().text = "病人护理，中大厅";
			}if (CurrentLocationID == 2){
				Location.GetComponent<UILabel>().text = "病人护理，南大厅";
			}if (CurrentLocationID == 3){
				Location.GetComponent<UILabel>().text = "病人护理，北大厅";
			}if (CurrentLocationID == 4){
				Location.GetComponent<UILabel>().text = "普通，中大厅";
			}if (CurrentLocationID == 5){
				Location.GetComponent<UILabel>().text = "普通，北大厅";
			}if (CurrentLocationID == 6){
				Location.GetComponent<UILabel>().text = "普通，东北走廊";
			}if (CurrentLocationID == 7){
				Location.GetComponent<UILabel>().text = "普通，南走廊";
			}if (CurrentLocationID == 8){
				Location.GetComponent<UILabel>().text = "普通，科技馆";
			}if (CurrentLocationID == 9){
				Location.GetComponent<UILabel>().text = "普通，东大厅";
			}if (CurrentLocationID == 10){
				Location.GetComponent<UILabel>().text = "普通，休息区";
			}if (CurrentLocationID == 11){
				Location.GetComponent<UILabel>().text = "病人护理，中西大厅";
			}if (CurrentLocationID == 12){
				Location.GetComponent<UILabel>().text = "病人护理，中西区";
			}if (CurrentLocationID == 13){
				Location.GetComponent<UILabel>().text = "普通病人过道";
			}if (CurrentLocationID == 14){
				Location.GetComponent<UILabel>().text = "病人护理，西大厅";
			}if (CurrentLocationID == 15){
				Location.GetComponent<UILabel>().text = "病人护理，北区";
			}if (CurrentLocationID == 16){
				Location.GetComponent<UILabel>().text = "病人护理，观察大厅";
			}if (CurrentLocationID == 17){
				Location.GetComponent<UILabel>().text = "普通，西北大厅";
			}if (CurrentLocationID == 18){
				Location.GetComponent<UILabel>().text = "普通，西北区";
			}if (CurrentLocationID == 19){
				Location.GetComponent<UILabel>().text = "普通，楼梯间";
			}if (CurrentLocationID == 20){
				Location.GetComponent<UILabel>().text = "院外，道路A";
			}if (CurrentLocationID == 21){
				Location.GetComponent<UILabel>().text = "院外，道路B";
			}if (CurrentLocationID == 22){
				Location.GetComponent<UILabel>().text = "检验，东大厅";
			}if (CurrentLocationID == 23){
				Location.GetComponent<UILabel>().text = "检验，北大厅";
			}if (CurrentLocationID == 24){
				Location.GetComponent<UILabel>().text = "检验，南大厅";
			}if (CurrentLocationID == 25){
				Location.GetComponent<UILabel>().text = "检验，东区";
			}if (CurrentLocationID == 26){
				Location.GetComponent<UILabel>().text = "检验，东大厅";
			}if (CurrentLocationID == 27){
				Location.GetComponent<UILabel>().text = "检验，西大厅";
			}if (CurrentLocationID == 28){
				Location.GetComponent<UILabel>().text = "病人护理，105室卫生间";
			}if (CurrentLocationID == 29){
				Location.GetComponent<UILabel>().text = "病人护理，105室";
			}if (CurrentLocationID == 30){
				Location.GetComponent<UILabel>().text = "病人护理，106室卫生间";
			}if (CurrentLocationID == 31){
				Location.GetComponent<UILabel>().text = "病人护理，106室";
			}if (CurrentLocationID == 32){
				Location.GetComponent<UILabel>().text = "病人护理，艾丽的房间";
			}if (CurrentLocationID == 33){
				Location.GetComponent<UILabel>().text = "病人护理，111室";
			}if (CurrentLocationID == 34){
				Location.GetComponent<UILabel>().text = "病人护理，114室";
			}if (CurrentLocationID == 35){
				Location.GetComponent<UILabel>().text = "病人护理，114室卫生间";
			}if (CurrentLocationID == 36){
				Location.GetComponent<UILabel>().text = "病人护理，112室卫生间";
			}if (CurrentLocationID == 37){
				Location.GetComponent<UILabel>().text = "病人护理，112室";
			}if (CurrentLocationID == 38){
				Location.GetComponent<UILabel>().text = "病人护理，观察室";
			}if (CurrentLocationID == 39){
				Location.GetComponent<UILabel>().text = "检验，3诊断室";
			}if (CurrentLocationID == 40){
				Location.GetComponent<UILabel>().text = "检验，2诊断室";
			}if (CurrentLocationID == 41){
				Location.GetComponent<UILabel>().text = "检验，1诊断室";
			}if (CurrentLocationID == 42){
				Location.GetComponent<UILabel>().text = "病人护理，遗忘之室";
			}if (CurrentLocationID == 43){
				Location.GetComponent<UILabel>().text = "病人护理，遗忘之室卫生间";
			}if (CurrentLocationID == 44){
				Location.GetComponent<UILabel>().text = "普通，储藏室";
			}if (CurrentLocationID == 45){
				Location.GetComponent<UILabel>().text = "检验，补给室";
			}if (CurrentLocationID == 46){
				Location.GetComponent<UILabel>().text = "普通，护士站";
			}if (CurrentLocationID == 47){
				Location.GetComponent<UILabel>().text = "普通，护士站";
			}if (CurrentLocationID == 48){
				Location.GetComponent<UILabel>().text = "病人护理，107室";
			}if (CurrentLocationID == 49){
				Location.GetComponent<UILabel>().text = "病人护理，107室卫生间";
			}if (CurrentLocationID == 50){
				Location.GetComponent<UILabel>().text = "病人护理，104室";
			}if (CurrentLocationID == 51){
				Location.GetComponent<UILabel>().text = "病人护理，104室卫生间";
			}if (CurrentLocationID == 52){
				Location.GetComponent<UILabel>().text = "病人护理，档案室";
			}
		}
		
		else if (MasterLocationID == 4){
			
			MapObjects4[CurrentLocationID].SetActive(true);
			
			CurrentMapobject = MapObjects4[CurrentLocationID];
			MapObjectsUnlocks4[CurrentLocationID] = 1;
			MapObjects4[CurrentLocationID].renderer.material.SetColor("_TintColor", new Color(1, 1, 1, 1));
			
			if (CurrentLocationID == 0){
				Location.GetComponent<UILabel>().text = "B栋，东大厅";
			}if (CurrentLocationID == 1){
				Location.GetComponent<UILabel>().text = "B栋，中区";
			}if (CurrentLocationID == 2){
				Location.GetComponent<UILabel>().text = "B栋，中区";
			}if (CurrentLocationID == 3){
				Location.GetComponent<UILabel>().text = "B栋，北大厅";
			}if (CurrentLocationID == 4){
				Location.GetComponent<UILabel>().text = "B栋，西北大厅";
			}if (CurrentLocationID == 5){
				Location.GetComponent<UILabel>().text = "B栋，西北大厅";
			}if (CurrentLocationID == 6){
				Location.GetComponent<UILabel>().text = "B栋，南大厅";
			}if (CurrentLocationID == 7){
				Location.GetComponent<UILabel>().text = "B栋，死路";
			}if (CurrentLocationID == 8){
				Location.GetComponent<UILabel>().text = "B栋，西大厅";
			}if (CurrentLocationID == 9){
				Location.GetComponent<UILabel>().text = "B栋，冰箱";
			}if (CurrentLocationID == 10){
				Location.GetComponent<UILabel>().text = "B栋，橱柜";
			}if (CurrentLocationID == 11){
				Location.GetComponent<UILabel>().text = "B栋，殡仪业者办公室";
			}if (CurrentLocationID == 12){
				Location.GetComponent<UILabel>().text = "B栋，空房";
			}if (CurrentLocationID == 13){
				Location.GetComponent<UILabel>().text = "B栋，提取分离室";
			}if (CurrentLocationID == 14){
				Location.GetComponent<UILabel>().text = "B栋，太平间";
			}
		}
		
	}

	public void CheckMap(){
	}

	void Start(){
		
	}
	
	/// <summary>
	/// Hides MapUnlocks[FoundID]. Calling gameObject on a GameObject returns the object itself.
	/// </summary>
	void AreaFound(){
		MapUnlocks[FoundID].gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs every frame. It toggles the marker graphic, then places ClaireCurrent along the current
	/// room using RoomPosition and the room's orientation.
	/// </summary>
	void Update(){
		
		
		// Resets the label scale every frame, which undoes any change made to it elsewhere.
		Location.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		if (MasterLocationID <= 0){
			ClaireGraphic.SetActive(false);
		}
		if (MasterLocationID > 0){
			ClaireGraphic.SetActive(true);
		}
				
		if (CurrentMapobject != null){
			
			if (MasterLocationID >= 1){
				// Reparenting under the active map makes the localPosition values set below
				// map-relative, matching the room objects' own local positions.
				ClaireCurrent.transform.parent = Maps[MasterLocationID -1].transform;
			}
			
			// The graphic copies ClaireCurrent's position before this frame's placement below. It
			// therefore follows the position set on the previous frame, offset 0.1 along negative
			// z.
			ClaireGraphic.transform.position = new Vector3(ClaireCurrent.transform.position.x, ClaireCurrent.transform.position.y, ClaireCurrent.transform.position.z - 0.1f);
			
			// Example: a room with local x scale 0.3 gives 3. A mirrored room with scale -0.3
			// gives -3.
			CurrentMapScale = CurrentMapobject.transform.localScale.x *10;
			// Room direction comes from the local y angle, with a 1-degree tolerance. Near 180 and
			// near 90 the marker moves along z in opposite directions. Other angles move it along
			// x, choosing the formula by the sign of the x scale. Example, scale 3 and
			// RoomPosition 0.25: at 180 the z offset is -0.75 + 1.5 = 0.75, and at 90 it is 0.75 -
			// 1.5 = -0.75. Height is always 1.25. An angle outside these ranges with x scale 0
			// leaves the marker where it was.
			if (CurrentMapobject.transform.localEulerAngles.y >= 179 && CurrentMapobject.transform.localEulerAngles.y <= 181){
				//upperLeft
				ClaireCurrent.transform.localPosition = new Vector3(
					CurrentMapobject.transform.localPosition.x,//center x
					1.25f,
					CurrentMapobject.transform.localPosition.z + (-CurrentMapScale * RoomPosition - (-CurrentMapScale/2))//positions z
				);
			}else if (CurrentMapobject.transform.localEulerAngles.y >= 89 && CurrentMapobject.transform.localEulerAngles.y <= 91){
				//lowerRIght
				ClaireCurrent.transform.localPosition = new Vector3(
					CurrentMapobject.transform.localPosition.x,//center x
					1.25f,
					CurrentMapobject.transform.localPosition.z + (CurrentMapScale * RoomPosition - CurrentMapScale / 2) //positions z
				);
			}else if (CurrentMapobject.transform.localScale.x > 0 ){
			//lowerleft
				ClaireCurrent.transform.localPosition = new Vector3(
					CurrentMapobject.transform.localPosition.x + (-CurrentMapScale * RoomPosition - (-CurrentMapScale/2)),
					1.25f,
					CurrentMapobject.transform.localPosition.z//center z	
				);
			}else if (CurrentMapobject.transform.localScale.x < 0 ){
			//upperright
				ClaireCurrent.transform.localPosition = new Vector3(
					CurrentMapobject.transform.localPosition.x + (CurrentMapScale * RoomPosition - CurrentMapScale / 2),
					1.25f,
					CurrentMapobject.transform.localPosition.z//center z	
				);
			}
		}
	}
}
