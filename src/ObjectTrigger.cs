using UnityEngine;

public class ObjectTrigger : MonoBehaviour {

	public GameObject Player; // Player itself
	public GameObject PlayerCollider; // The graphic
	public GameObject ObjectOn;
	public GameObject SoundObject; //Sound to spawn once
	private bool SoundPlayed; // To check if sound played already
    public bool SlowTime;
    public bool IncreasePanic;
    public float SlowTimer;
    public float Timer;
	private bool HasTimer;

	// Use this for initialization
	void Awake () {

        // A Timer above zero makes ObjectOn switch off again once the countdown reaches zero.
        if (Timer > 0)
        {
            HasTimer = true;
        }

        // Find player if not defined
        if (Player == null)
        {

            Player = GameObject.FindGameObjectWithTag("Player");

        } 

        // Find player collider in model if not placed
        if (PlayerCollider == null)
        {
            PlayerCollider = GameObject.FindGameObjectWithTag("ClaireGraphic");
        }


    
	}

	void Start () {
	}

	void OnCollisionEnter()
	{

	}


	// Check to see when Player Hitbox collides with this
	void OnTriggerEnter( Collider other) {
		// Only the player's graphic collider counts; any other collider entering is ignored.
		if ( other.gameObject == PlayerCollider ) {

			// Enable object 
			ObjectOn.SetActive (true);

            // Sound instance if none previous
            if (SoundObject != null && !SoundPlayed)
			{
            	GameObject sound = Instantiate( SoundObject, transform.position, transform.rotation ) as GameObject;

				// The sound spawns only once, but ObjectOn is switched on again on every entry.
				SoundPlayed = true;
			} 
		}

	}

	void Update() {


        // Counts only while ObjectOn is on, so the time runs from the entry that switched it on.
        if (HasTimer && ObjectOn.activeSelf)
        {
            Timer -= Time.deltaTime;
            if (Timer <= 0)
            {
                // Once Timer reaches zero, a later entry's ObjectOn is switched off on the next frame.
                ObjectOn.SetActiveRecursively(false);
            }
        }



	}
}
