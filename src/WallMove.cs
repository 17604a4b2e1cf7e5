/*
 * Each frame this measures the distance to Claire. The first time she leaves the trigger radius
 * after entering it, the wall and the camera shake once. If she left on the side set by Direction,
 * the wall then tips and slides until Movetime runs out, and the component removes itself.
 */
using UnityEngine;

public class WallMove : MonoBehaviour {
	
	public float DistanceReq=8;
	public int Direction=1;
	public Vector3 Speed;
	public float Movetime=0;
	public GameObject Claire;
	public float Distance=0;
	public bool Area=false;
	public bool Move=false;
	private Vector3 BasePosition;
	public bool Shake=false;
	public float ShakeTimer=0.6f;
	private float RandomX;     
	private float RandomY;     
	private float RandomZ;   
	public float Pos=0;
	private float SpeedZ=0;
	private bool CanShake=false;

		void Start () {
		// Overrides the field default and any inspector value, so the trigger radius is always 6
		// units.
		DistanceReq=6;
		BasePosition=transform.position;
		SpeedZ=Random.Range(6.5f,10.0f);
		Movetime=Random.Range(3f,5f);
		// Y speed is a fifth of the x speed, so with SpeedZ 8 the wall moves 8 along local x and
		// 1.6 along local y per second, and x also drives rotation.
		Speed= new Vector3(SpeedZ,SpeedZ/5,0);
		}
		
		void Update () {
		if(Shake==true&&ShakeTimer>0){
			ShakeTimer-=Time.deltaTime;
			// The jitter bound is 0.2 times the remaining timer, so with 0.5 s left each axis
			// moves within ±0.1 of BasePosition, and offsets never accumulate.
			RandomX = Random.Range (-0.2f*ShakeTimer, 0.2f*ShakeTimer);     
			RandomY = Random.Range (-0.2f*ShakeTimer, 0.2f*ShakeTimer);     
			RandomZ = Random.Range (-0.2f*ShakeTimer, 0.2f*ShakeTimer);     
			transform.position = new Vector3(RandomX+BasePosition.x,RandomY+BasePosition.y,RandomZ+BasePosition.z);
		}
		Distance = Vector3.Distance(Claire.transform.position, transform.position);
		if(Distance<=DistanceReq){
			Area=true;
		}
		// CanShake limits this to one firing. Direction 0 needs Claire's x at or below the wall's,
		// and Direction 1 needs it at or above.
		if(Area==true&&Move==false&&Distance>DistanceReq&&CanShake==false){
			CanShake=true;
			Shake=true;
			Claire.GetComponent<MainCharacter>().MainCamera.GetComponent<CameraShake>().CameraShakeTimer=0.8f;
			if(Direction==0){
				if(Claire.transform.position.x<=transform.position.x){
					Move=true;
				}
			}
			if(Direction==1){
				if(Claire.transform.position.x>=transform.position.x){
					Move=true;
				}
			}
		}
		// Movetime only decreases while moving, so a wall that never moves keeps this component.
		if(Movetime<=0f){
			Destroy (GetComponent<WallMove>());
		}
		if(ShakeTimer<=0&&Move==true&&Movetime>0){
			Movetime-=Time.deltaTime;
			if(Movetime>0){
				transform.Rotate(Vector3.right*Speed.x*Time.deltaTime);
				transform.Translate (Speed*Time.deltaTime);
				if(Speed.x>0){
					Speed.x-=1*Time.deltaTime;
				}
				if(Speed.x<0){
					Speed.x+=1*Time.deltaTime;
				}
			}
		}

		}
}
