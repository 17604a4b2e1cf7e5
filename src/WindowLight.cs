/*
 * Each frame this reads the spotlight's current intensity. It writes the ratio to the intensity
 * captured in Awake as LightColor's alpha and applies that colour as _TintColor to the four corner
 * renderers. It also sets LightControl's rotation from RandomX and DistanceModifier.
 */
using UnityEngine;

public class WindowLight : MonoBehaviour {
	
	public GameObject BigLight;
	public GameObject TopLeft;
	public GameObject BottomLeft;
	public GameObject TopRight;
	public GameObject BottomRight;
	public GameObject SpotLight;
	public float Intensity;
	public float FullIntensity;
	public float ClaireDistance=0;
	public Color LightColor;
	public GameObject Claire;
	public GameObject LightControl;
	public float Distance=0;
	public float DistanceModifier=0;
	public float RandomFactor=0;
	public float RandomAccel=0;
	public float RandomAccelTimer=0;
	public float RandomAccelTimerStart=0;
	public float RandomX=0;
	public float TargetRandomX;


		void Awake () {
		RandomX=-1;
		if(Claire==null){
			Claire = GameObject.FindGameObjectWithTag("Player");	
		}
		// Captured once, so later dimming shows up as a ratio: intensity 2 against a full 4 gives
		// alpha 0.5.
		FullIntensity=SpotLight.GetComponent<Light>().intensity;
	
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Intensity=SpotLight.GetComponent<Light>().intensity;
		RandomAccelTimer-=Time.deltaTime;
		if(RandomAccelTimer<0){
			// Rounds to a whole-number target between -4 and 2 and keeps it for 3 to 10 seconds.
			TargetRandomX=Random.Range(-4f,2f);
			TargetRandomX=Mathf.Round(TargetRandomX);
			RandomAccelTimer=Random.Range(3f,10f);
		}
		if(RandomX<TargetRandomX){
			RandomX+=1*Time.deltaTime;
		}
		if(RandomX>TargetRandomX){
			RandomX-=1*Time.deltaTime;
		}
		RandomX=0;	
		LightColor= new Color (LightColor.r, LightColor.g, LightColor.b, Intensity/FullIntensity);
		// With RandomX set to zero just above, only the z angle varies, as 320 plus
		// DistanceModifier.
		LightControl.transform.localEulerAngles = new Vector3(RandomX,RandomX*3,320+DistanceModifier);
		
		// The corner tints are refreshed only while Distance is at most 50.
		if (Distance<=50){
		TopLeft.renderer.material.SetColor ("_TintColor", LightColor);
	    BottomLeft.renderer.material.SetColor ("_TintColor", LightColor);
	    TopRight.renderer.material.SetColor ("_TintColor", LightColor);
	    BottomRight.renderer.material.SetColor ("_TintColor", LightColor);
		}
	}
}
