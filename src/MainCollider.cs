/*
 * Turns collisions on this collider into movement and interaction state on Claire's MainCharacter.
 * OnCollisionEnter records the touched object, blocks movement toward it, and marks light objects
 * for pickup and heavy ones for pushing. OnCollisionExit clears those references and reopens
 * movement. Objects whose local y is below zero are tracked as the down collider, both here and in
 * MainCharacter.
 */
using UnityEngine;

public class MainCollider : MonoBehaviour {
	
	public GameObject Claire;
	public Vector3 ClairePos;
	public Vector3 ImpactPos;
	
	public GameObject DownCollider;
	public GameObject OtherGameObject;
	public GameObject GroundCollider;
	
	void OnCollisionEnter(Collision Other)
	{
		Debug.Log("Colliding");
		Claire.GetComponent<MainCharacter>().CollidingObject = Other.gameObject;
		ClairePos = Claire.transform.position;
		ImpactPos = Other.gameObject.transform.position;
		OtherGameObject = Other.gameObject;
		
		if(Other.gameObject.CompareTag("Ground"))
		{
			GroundCollider = Other.gameObject;
		}
		
		// The test uses the other object's local position, so which objects count as below depends
		// on their parent, not on their world height.
		if(Other.gameObject.transform.localPosition.y<0)
		{
			DownCollider = Other.gameObject;
			Claire.GetComponent<MainCharacter>().DownCollider = Other.gameObject;
		}
		
	
		
		if(Other.gameObject.transform.localPosition.y<0)
		{
		if(Other.gameObject.transform.position.x>Claire.transform.position.x)
		{
			if(DownCollider!=OtherGameObject || Claire.GetComponent<MainCharacter>().DownCollider==null)
			{
				Claire.GetComponent<MainCharacter>().CanMoveRight = false;
			}
		}
		
		if(Other.gameObject.transform.position.x<Claire.transform.position.x)
		{
			if(DownCollider!=OtherGameObject || Claire.GetComponent<MainCharacter>().DownCollider==null)
			{
				Claire.GetComponent<MainCharacter>().CanMoveLeft = false;
			}
		}
		}
		
		// Blocks the side the object is on: an object at x 5 with Claire at x 3 clears
		// CanMoveRight. Equal x blocks neither side.
		if(Other.gameObject.transform.localPosition.y>=0 || Claire.GetComponent<MainCharacter>().transform.localPosition.y==0)
		{
		if(Other.gameObject.transform.position.x>Claire.transform.position.x)
		{
			Claire.GetComponent<MainCharacter>().CanMoveRight = false;
		}
		
		if(Other.gameObject.transform.position.x<Claire.transform.position.x)
		{
			Claire.GetComponent<MainCharacter>().CanMoveLeft = false;
		}
		}
		
		// The component reference converts to false when it is absent. Mass splits at 1: a mass of
		// 0.5 sets PickupObject, and 1 or more sets MoveObject. Neither field is cleared on exit.
		if(Claire.GetComponent<MainCharacter>().CollidingObject.GetComponent<DestroyableObject>())
		{
			if(Claire.GetComponent<MainCharacter>().CollidingObject.GetComponent<DestroyableObject>().Mass<1)
			{
				Claire.GetComponent<MainCharacter>().PickupObject = Claire.GetComponent<MainCharacter>().CollidingObject;
			}
			
			if(Claire.GetComponent<MainCharacter>().CollidingObject.GetComponent<DestroyableObject>().Mass>=1)
			{
				Claire.GetComponent<MainCharacter>().MoveObject = Claire.GetComponent<MainCharacter>().CollidingObject;
			}
		}
	}
	
	void OnCollisionExit(Collision Other)
	{
		OtherGameObject = null;
		Debug.Log("退出碰撞 ");
		
		// Each down-collider reference is cleared only if it still points at the object being
		// left, so leaving some other object keeps the current one.
		if(Other.gameObject == DownCollider)
		{
			DownCollider = null;
		}
		
		if(Other.gameObject == Claire.GetComponent<MainCharacter>().DownCollider)
		{
			Claire.GetComponent<MainCharacter>().DownCollider = null;
		}
		
		// A side reopens when the object is on that side, as OnCollisionEnter blocked it.
		if(Other.gameObject.transform.position.x>Claire.transform.position.x)
		{
			Claire.GetComponent<MainCharacter>().CanMoveRight = true;
		}
		
		if(Other.gameObject.transform.position.x<Claire.transform.position.x)
		{
			Claire.GetComponent<MainCharacter>().CanMoveLeft = true;
		}
		
		Claire.GetComponent<MainCharacter>().CollidingObject = null;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
