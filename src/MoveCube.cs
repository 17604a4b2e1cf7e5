/*
 * Places a warp portal at a random point on wake, keeps this object alive across scene loads, and
 * moves it each frame from WASD input.
 */
using UnityEngine;

public class MoveCube : MonoBehaviour {
	
	public float Speed = 5.5f;
	public Vector2 MoveSpeed;
	public GameObject WarpPortal1;
	public float Portal1X;
	public float Portal1Y;
	public float PortalThere;
	public int PortalSpawnType;
	public GameObject Bullet;

	// Use this for initialization
	void Awake () {
	
		Randomize ();
		}
	
	void Randomize () {
	
		Portal1X = Random.Range(-100f, 100f);
		Portal1Y = Random.Range(-100f, 100f);
		// Values of 0 or below hide the portal, so it is shown about half the time.
		PortalThere = Random.Range(-1f, 1f);
		
		if (PortalThere <= 0){
			WarpPortal1.SetActive(false);
		}
	
		// The integer overload excludes the upper bound, giving a value from 1 to 5.
		PortalSpawnType = Random.Range (1, 6);
		
		if (PortalSpawnType == 1){
			
		}
		
		if (PortalSpawnType == 2){
		
		}
		
		if (PortalSpawnType == 3){
			
		}
		
		if (PortalSpawnType == 4){
			
		}
		
		if (PortalSpawnType == 5){
			
		}
		
		if (PortalSpawnType == 6){
			
		}
		
		// The portal is repositioned even when hidden, and the Vector2 converts with z set to 0.
		WarpPortal1.transform.position = new Vector2(Portal1X, Portal1Y);
	}
	
	void Start(){
	
		 DontDestroyOnLoad(gameObject);
	}
	
	public void LoadLevel(){
		
	Application.LoadLevel (0);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Translate works in local space here: W moves along back, A right, S forward and D left,
		// at Speed units per second.
		if (Input.GetKey(KeyCode.W))
			transform.Translate(Vector3.back * Speed * Time.deltaTime);
		if (Input.GetKey(KeyCode.A))
			transform.Translate(Vector3.right * Speed * Time.deltaTime);
		if (Input.GetKey(KeyCode.S))
			transform.Translate(Vector3.forward * Speed * Time.deltaTime);
		if (Input.GetKey(KeyCode.D))
		transform.Translate(Vector3.left * Speed * Time.deltaTime);
	}
}
