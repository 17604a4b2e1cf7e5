/*
 * Handles a throwable, breakable object. It offers itself to the player for pickup when close,
 * moves in a short arc after Thrown is called, and swaps to its broken model once Health reaches
 * zero.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour {
	
	public float ThrowDistance;
	public int LayerLevel;
	public float Health;
	public int ObjectType;
	public bool ExplodesOnDeath;
	public bool Destroyed;
	public GameObject NormalObject;
	public GameObject BrokenObject;
	public GameObject Player;
	public float PlayerDistance;
	public float ThrowTime;
	public float ThrowDown;
	public float ThrowHard;
	public bool Throwing;
	public float DownSpeed;

	// Use this for initialization
	void Awake () {
	
	if (Player == null){
			Player = GameObject.FindGameObjectWithTag("Player");
		}
	}
	
	void Start () {
		
	
	}
	
	public void Thrown () {

		// The horizontal sign depends on which side of the object the player stands; at equal x,
		// ThrowHard keeps its previous value.
		if (Player.transform.position.x < transform.position.x){
			ThrowHard = ThrowDistance;
		}
		else if (Player.transform.position.x > transform.position.x){
			ThrowHard = -ThrowDistance;
		}
		
		Throwing = true;
		// Both timers only advance while ThrowTime is above zero, so the whole throw, downward
		// motion included, lasts 0.5 seconds.
		ThrowTime = 0.5f;
		ThrowDown = 1;
		DownSpeed = 0;
	}
	
	void Destroy(){
		
		Destroyed = true;
		BrokenObject.SetActive (true);
		NormalObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Throwing){
			if (ThrowTime > 0){
			// DownSpeed rises by 2 per second, so it reaches about 1 by the end of the 0.5-second
			// throw.
			DownSpeed += 2 * Time.deltaTime;
			ThrowTime -= Time.deltaTime;
			ThrowDown -= Time.deltaTime;
			if (ThrowTime > 0){
			transform.Translate(Vector3.left * ThrowHard * Time.deltaTime);
				}
			if (ThrowDown > 0){
			transform.Translate(Vector3.forward * DownSpeed * Time.deltaTime);
			
			}
			}
		}
	
	PlayerDistance = Vector3.Distance(transform.position, Player.transform.position);
		
		if (PlayerDistance <= 2.5f){
		// Within 2.5 units this object claims the player's PickupObject slot every frame. Beyond
		// that, the slot is cleared only if it still points here, so another object's claim is
		// left alone.
		Player.GetComponent<MainCharacter>().PickupObject = gameObject;
		}
		
		if (PlayerDistance > 2.5f){
		if (Player.GetComponent<MainCharacter>().PickupObject == gameObject){
		Player.GetComponent<MainCharacter>().PickupObject = null;	
			}
		}
	
		
		if (Health <= 0){
			// The Destroyed flag makes the model swap happen only once.
			if (!Destroyed){
				Destroy ();
			}
		}
		
	}
}
