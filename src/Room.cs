/*
 * Tracks whether Claire's x position lies between this room's left and right colliders and feeds
 * the Map component on her. On entry, it hides the previously shown map, shows this room's map,
 * stores the room and map IDs and refreshes the map once. On every frame inside the room, it
 * writes her relative position across the room.
 */
using UnityEngine;

public class Room : MonoBehaviour {
	
	public int Type; // 1 = Area, 2 = Room, 3 = 开始房间（安全屋）; 4 = End Room
	public int RoomID;
	
	public int MapID;
	public int Orientation; //0 = 左侧，1 = 右侧[可以通过的门的朝向]
	
	public GameObject MapObject;
	
	public GameObject LeftCollider;
	public GameObject RightCollider;
	
	public float RoomLength;
	
	public float RoomMinPos;
	public float RoomMaxPos;
	
	public GameObject Claire;
	
	public float RoomPosition;
	
	public bool InRoom;
		
	// Use this for initialization
	void Start () {
		RoomLength = RightCollider.transform.position.x - LeftCollider.transform.position.x;
		
		RoomMinPos = LeftCollider.transform.position.x;
		RoomMaxPos = RightCollider.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Leaving resets InRoom, so the next entry switches maps and refreshes again.
		if (Claire.transform.position.x > RightCollider.transform.position.x || Claire.transform.position.x < LeftCollider.transform.position.x)
		{
			InRoom = false;
		}
		
		if (Claire.transform.position.x <= RightCollider.transform.position.x)
		{	
			if (Claire.transform.position.x >= LeftCollider.transform.position.x)
			{
				if (InRoom == false)
				{
					// Map ids start at 1; a MasterLocationID below 1 means no map is shown yet.
					if (Claire.GetComponent<Map>().MasterLocationID >= 1)
					{
						Claire.GetComponent<Map>().Maps[Claire.GetComponent<Map>().MasterLocationID - 1].SetActive(false);
					}
					
					if (MapID >= 1)
					{
						Claire.GetComponent<Map>().Maps[MapID - 1].SetActive(true);
					}
				}
				Claire.GetComponent<Map>().CurrentLocationID = RoomID;
				Claire.GetComponent<Map>().MasterLocationID = MapID;
				if (InRoom == false)
				{
					Claire.GetComponent<Map>().ResetColor();
					Claire.GetComponent<Map>().UpdateMap();
					InRoom = true;
				}
				// Fraction across the room, using bounds taken in Start; with the left at 10, the
				// right at 30 and Claire at 15, this gives 0.25.
				RoomPosition = (Claire.transform.position.x - RoomMinPos) / (RoomMaxPos - RoomMinPos);
				
				Claire.GetComponent<Map>().RoomPosition = RoomPosition;
			}
		}
	}
}
