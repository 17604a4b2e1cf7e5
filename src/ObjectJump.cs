/*
 * When the player comes within PlayerDistanceReq, launches the object once. It can play a sound
 * and spin RotatedObject, and it moves with accelerating speed until its world y drops below -1.5.
 */
using UnityEngine;

public class ObjectJump : MonoBehaviour {
	
	public GameObject RotatedObject;
	public GameObject Player;
	public float PlayerDistanceReq;
	public float PlayerDistance;
	public float ThrowHorizontal = 3;
	public float DownSpeed = 4;
	public bool HasJumped;
	public bool ThrowingObject;
	public float DownDistance;
	public float Dir = 1;
	public float RotateTimer = 1;
	public float RampSpeed = 0.5f;
	public bool PlaySound;
	public bool RotateObject;
	public bool RandomRotate;
	public GameObject Audio;
	private int RotateDir;
	

	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		DownDistance = transform.position.y + 1.5f;
		
		if (RotateObject){
			if (RandomRotate){
			// Random.Range(1,3) yields 1 or 2, giving a spin direction of +1 or -1; without
			// RandomRotate, Dir keeps its set value.
			RotateDir = Random.Range(1,3);
			
			if (RotateDir == 1){
			 	Dir = 1;
			}
			if (RotateDir == 2){
			 	Dir = -1;
			}
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		PlayerDistance = Vector3.Distance(transform.position, Player.transform.position);
		if (PlayerDistance <= PlayerDistanceReq){
			if (!HasJumped){
				HasJumped = true;
				ThrowingObject = true;
				if (PlaySound){
					Audio.SetActive(true);
				}
			}
		}
		
		if (ThrowingObject){
			if (transform.position.y >= -1.5f){
				
				if (RotateObject){
				// The spin lasts RotateTimer seconds and speeds up as RampSpeed grows from 0.5 to
				// about 1.5 over the default one second.
				if (RotateTimer > 0){
					RampSpeed += Time.deltaTime;
					RotateTimer -= Time.deltaTime;
					RotatedObject.transform.Rotate(Vector3.down * Dir * 90 * RampSpeed * Time.deltaTime);
					}
				}
					
					
						
				// Each speed gains dt plus 20 percent of itself per second. For example, DownSpeed
				// 4 with dt 0.02 becomes 4 + 0.02 + 0.016 = 4.036.
				DownSpeed = DownSpeed + Time.deltaTime + (DownSpeed * 0.2f * Time.deltaTime);
				ThrowHorizontal = ThrowHorizontal + Time.deltaTime + (ThrowHorizontal * 0.2f * Time.deltaTime);
					
				transform.Translate(Vector3.right * ThrowHorizontal * Time.deltaTime);
				transform.Translate(Vector3.forward * DownSpeed * Time.deltaTime);	
			}
		}
	}
}
