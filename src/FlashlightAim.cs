/*
 * Points the flashlight arm at a smoothed aim point each frame. Update turns the mouse, or a
 * controller axis scaled to the screen, into a world point through camera. CheckAim then sets
 * Aiming to 1 (left), 2 (right) or 3 (centre) from Claire's walk direction or the pointer's screen
 * x. While idle, the arm eases toward the pointer and Claire turns to the aimed side. While
 * walking or running, it eases toward a spot 8 units ahead.
 */
using UnityEngine;

public class FlashlightAim : MonoBehaviour
{
	
	public GameObject Claire;

	public bool MainArm;

	public GameObject FlashGraphic;

	public float CorAimZ;
	public GameObject ScreenAim;
	
	public Vector3 Aim3D;
	public Vector3 CorrectAim3D;
	
	public Camera camera;
	
	public float Angle;
	
	public Vector3 OriginScale;
	public Vector3 NormalPos;
	
	public int Aiming;
	public float Aim3DX;
	public float Aim3DY;
	public float DesiredAim3DX;
	public float DesiredAim3DY;
	
	public float MoveSpeed;
	public float MoveDistance;
	
	public Vector2 ControllerPosition;
	public bool Controller;
	
	// Use this for initialization
	void Start () 
	{
		if (MainArm)
		{
		OriginScale = new Vector3(FlashGraphic.transform.localScale.x, FlashGraphic.transform.localScale.y, FlashGraphic.transform.localScale.z);
		}
		
	}
	
	/// <summary>
	/// While walking or running, Aiming follows WalkDir 1 or 2, and any other value leaves it
	/// unchanged. Otherwise the pointer's x picks the side, and the middle 45–55% of the screen
	/// width selects 3 only when Claire is idle.
	/// </summary>
	void CheckAim()
	{
		if (!Controller)
		{
		if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Walking || Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
		{
			
			if (Claire.GetComponent<MainCharacter>().WalkDir == 1)
			{
				Aiming = 1;
			}
			if (Claire.GetComponent<MainCharacter>().WalkDir == 2)
			{
				Aiming = 2;
			}
			
		}
		else
		{

			if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Idle)
			{
			// The centre band includes Screen.width / 2, so every x is covered while idle. In
			// other states, an x of exactly half the width leaves Aiming as it was.
			if ((Input.mousePosition.x >= Screen.width *0.45f && (Input.mousePosition.x <= Screen.width *0.55f)))
			{
				Aiming = 3;
			}
			else if (Input.mousePosition.x < Screen.width/2f)
			{
				Aiming = 1;
			}
			else if (Input.mousePosition.x > Screen.width/2f)
			{
				Aiming = 2;
			}
			}
			else if (Input.mousePosition.x < Screen.width/2f)
			{
				Aiming = 1;
			}
			else if (Input.mousePosition.x > Screen.width/2f)
			{
				Aiming = 2;
			}
		}		
		}
		else if (Controller)
		{
			if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Walking || Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
			{
				
				if (Claire.GetComponent<MainCharacter>().WalkDir == 1)
				{
					Aiming = 1;
				}
				if (Claire.GetComponent<MainCharacter>().WalkDir == 2)
				{
					Aiming = 2;
				}
				
			}
			else if ((Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Idle) && (ControllerPosition.x >= Screen.width *0.45f && (ControllerPosition.x <= Screen.width *0.55f)))
				{
					Aiming = 3;
				}
				else if (ControllerPosition.x < Screen.width/2f)
				{
					// Unlike the mouse path, the centre test here is joined to the idle check, so
					// when Claire is not idle the controller goes straight to the left and right
					// halves.
					Aiming = 1;
				}
				else if (ControllerPosition.x > Screen.width/2f)
				{
					Aiming = 2;
				}
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
		NormalPos = transform.position;
		if (!Controller)
		{
		Aim3D = camera.ScreenToWorldPoint(Input.mousePosition);
		}
		
		if (Controller)
		{
		    // Both coordinates read the same axis, scaled by width and height. GetAxisRaw lies in
		    // -1 to 1, so on a 1920-wide screen a reading of 0.5 gives x 960, inside the centre
		    // band, and any negative reading aims left.
		    ControllerPosition.x = Input.GetAxisRaw("第四轴 ") * Screen.width;
		    ControllerPosition.y = Input.GetAxisRaw("第四轴 ") * Screen.height;
		
			Aim3D = camera.ScreenToWorldPoint(ControllerPosition);
		}
		
		
		
		// CheckAim runs after ControllerPosition is updated and before the branches below read
		// Aiming.
		CheckAim();
		
		if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Idle)
		{
			// Aiming left or right while idle turns Claire to that side through her animation
			// state, LastMov and WalkDir. Centre aim sets animation state 15 and leaves her
			// direction alone.
			if (Aiming == 1)
			{
				
				if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Idle)
				{
					Claire.GetComponent<ClaireAnim>().AnimState = 5;
					Claire.GetComponent<MainCharacter>().LastMov = -1;
					Claire.GetComponent<MainCharacter>().WalkDir = 1;
				}
		DesiredAim3DX = Aim3D.x;
				DesiredAim3DY = Aim3D.y;
			}
			if (Aiming == 2)
			{
				if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Idle)
				{
					Claire.GetComponent<ClaireAnim>().AnimState = 4;
					Claire.GetComponent<MainCharacter>().LastMov = 1;
					Claire.GetComponent<MainCharacter>().WalkDir = 2;
				}
				DesiredAim3DX = Aim3D.x;
				DesiredAim3DY = Aim3D.y;
				
			}
			if (Aiming == 3)
			{
				DesiredAim3DX = Aim3D.x;
				DesiredAim3DY = Aim3D.y;
				
				Claire.GetComponent<ClaireAnim>().AnimState = 15;
			}
			
			// Each frame closes 15 * deltaTime of the gap, an exponential ease of about a quarter
			// of the remaining distance per frame at 60 fps. Both comparisons add the same step,
			// and nothing moves when the values are already equal.
			float DeltaX = (DesiredAim3DX - Aim3DX) * 15;
			float DeltaY = (DesiredAim3DY - Aim3DY) * 15;
			
			if (Aim3DX < DesiredAim3DX)
			{
				Aim3DX += DeltaX * Time.deltaTime;
			}
			if (Aim3DX > DesiredAim3DX)
			{
				Aim3DX += DeltaX * Time.deltaTime;
			}
			
			if (Aim3DY < DesiredAim3DY)
			{
				Aim3DY += DeltaY * Time.deltaTime;
			}
			
			if (Aim3DY > DesiredAim3DY)
			{
				Aim3DY += DeltaY * Time.deltaTime;
			}
			
			// CorAimZ sets the depth of the look target, since only x and y are eased.
			CorrectAim3D = new Vector3(Aim3DX, Aim3DY, CorAimZ);
		}
		else if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Walking || Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
			{
				// While moving, the target sits at the arm's own height and 8 units ahead of
				// Claire on the aimed side; Aiming 3 keeps the previous x target.
				DesiredAim3DY = transform.position.y;
				
				
				if (Aiming == 1)
				{
					DesiredAim3DX = Claire.transform.position.x - 8f;
				}
				if (Aiming == 2)
				{
					DesiredAim3DX = Claire.transform.position.x + 8f;
				}
				
				// A gain of 3.75 per second, doubled to 7.5 when running, closes about 6% or 12.5%
				// of the gap per frame at 60 fps.
				float DeltaX = (DesiredAim3DX - Aim3DX) *3.75f;
				float DeltaY = (DesiredAim3DY - Aim3DY) * 3.75f;
				
				if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Running)
				{
				DeltaX *= 2f;
				DeltaY *= 2f;
				}
				
				if (Aim3DX < DesiredAim3DX)
				{
					Aim3DX += DeltaX * Time.deltaTime;
				}
				if (Aim3DX > DesiredAim3DX)
				{
					Aim3DX += DeltaX * Time.deltaTime;
				}
				
				if (Aim3DY < DesiredAim3DY)
				{
					Aim3DY += DeltaY * Time.deltaTime;
				}
				
				if (Aim3DY > DesiredAim3DY)
				{
					Aim3DY += DeltaY * Time.deltaTime;
				}
				
				CorrectAim3D = new Vector3(Aim3DX, Aim3DY, CorAimZ);
			}



		 // In any other state CorrectAim3D keeps its last value, so the arm holds its last
		 // direction.
		 transform.LookAt(CorrectAim3D);
	}
}
