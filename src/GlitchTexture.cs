/*
 * Jitters nineteen transforms sideways around their starting local positions while RumbleTime
 * lasts, then deactivates its own object. Awake records each base position and draws a random
 * first delay. Each frame while GlitchMoving is set, every delay counts down; a piece whose delay
 * reaches zero jumps to its base x plus a random offset and draws a new short delay. Because each
 * jump starts from the stored base, offsets never accumulate.
 */
using UnityEngine;

public class GlitchTexture : MonoBehaviour 
{
	public RenderTexture Glitch;
	/// <summary>
	/// Seconds left before the object turns itself off; if it is 0 when the object is enabled, the
	/// first Update turns it off again.
	/// </summary>
	public float RumbleTime;
	public Transform Glitch1;
	public Transform Glitch2;
	public Transform Glitch3;
	public Transform Glitch4;
	public Transform Glitch5;
	public Transform Glitch6;
	public Transform Glitch7;
	public Transform Glitch8;
	public Transform Glitch9;
	public Transform Glitch10;
	public Transform Glitch11;
	public Transform Glitch12;
	public Transform Glitch13;
	public Transform Glitch14;
	public Transform Glitch15;
	public Transform Glitch16;
	public Transform Glitch17;
	public Transform Glitch18;
	public Transform Glitch19;
	/// <summary>
	/// While false, the delays are frozen and each piece stays where it last jumped.
	/// </summary>
	public bool GlitchMoving;
	
	/// <summary>
	/// Base positions read once in Awake; every jump is relative to these.
	/// </summary>
	private Vector3 Glitch1Pos;
	private Vector3 Glitch2Pos;
	private Vector3 Glitch3Pos;
	private Vector3 Glitch4Pos;
	private Vector3 Glitch5Pos;
	private Vector3 Glitch6Pos;
	private Vector3 Glitch7Pos;
	private Vector3 Glitch8Pos;
	private Vector3 Glitch9Pos;
	private Vector3 Glitch10Pos;
	private Vector3 Glitch11Pos;
	private Vector3 Glitch12Pos;
	private Vector3 Glitch13Pos;
	private Vector3 Glitch14Pos;
	private Vector3 Glitch15Pos;
	private Vector3 Glitch16Pos;
	private Vector3 Glitch17Pos;
	private Vector3 Glitch18Pos;
	private Vector3 Glitch19Pos;
	
	/// <summary>
	/// Per-piece countdowns in seconds until the next jump.
	/// </summary>
	float GlitchSpeed1;
	float GlitchSpeed2;
	float GlitchSpeed3;
	float GlitchSpeed4;
	float GlitchSpeed5;
	float GlitchSpeed6;
	float GlitchSpeed7;
	float GlitchSpeed8;
	float GlitchSpeed9;
	float GlitchSpeed10;
	float GlitchSpeed11;
	float GlitchSpeed12;
	float GlitchSpeed13;
	float GlitchSpeed14;
	float GlitchSpeed15;
	float GlitchSpeed16;
	float GlitchSpeed17;
	float GlitchSpeed18;
	float GlitchSpeed19;
	
	void Awake() 
	{
		// First delays are drawn from -0.5 to 0.5, so on average about half the pieces jump on the
		// first moving frame and the rest wait up to 0.5 s, which keeps them out of step.
		GlitchSpeed1 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed2 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed3 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed4 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed5 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed6 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed7 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed8 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed9 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed10 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed11 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed12 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed13 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed14 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed15 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed16 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed17 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed18 = Random.Range(-0.5f, 0.5f);
		GlitchSpeed19 = Random.Range(-0.5f, 0.5f);
		
		// Awake runs once per component, so deactivating and reactivating keeps these bases and
		// the current delays rather than redrawing them. All nineteen fields must be assigned, as
		// each is read here.
		Glitch1Pos = Glitch1.transform.localPosition;
		Glitch2Pos = Glitch2.transform.localPosition;
		Glitch3Pos = Glitch3.transform.localPosition;
		Glitch4Pos = Glitch4.transform.localPosition;
		Glitch5Pos = Glitch5.transform.localPosition;
		Glitch6Pos = Glitch6.transform.localPosition;
		Glitch7Pos = Glitch7.transform.localPosition;
		Glitch8Pos = Glitch8.transform.localPosition;
		Glitch9Pos = Glitch9.transform.localPosition;
		Glitch10Pos = Glitch10.transform.localPosition;
		Glitch11Pos = Glitch11.transform.localPosition;
		Glitch12Pos = Glitch12.transform.localPosition;
		Glitch13Pos = Glitch13.transform.localPosition;
		Glitch14Pos = Glitch14.transform.localPosition;
		Glitch15Pos = Glitch15.transform.localPosition;
		Glitch16Pos = Glitch16.transform.localPosition;
		Glitch17Pos = Glitch17.transform.localPosition;
		Glitch18Pos = Glitch18.transform.localPosition;
		Glitch19Pos = Glitch19.transform.localPosition;
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
		// Clamped to 0 through 10, so a larger value set elsewhere is cut to 10 on the next frame.
		RumbleTime = Mathf.Clamp(RumbleTime - Time.deltaTime, 0, 10f);
		
		if (RumbleTime <= 0f)
		{
			// SetActive(false) does not end this call, so the rest of the method still runs once
			// this frame.
			gameObject.SetActive(false);
		}
		
		if (GlitchMoving)
		{
			// All delays drop by the same frame time; each piece is then checked on its own.
			GlitchSpeed1 -= Time.deltaTime;
			GlitchSpeed2 -= Time.deltaTime;
			GlitchSpeed3 -= Time.deltaTime;
			GlitchSpeed4 -= Time.deltaTime;
			GlitchSpeed5 -= Time.deltaTime;
			GlitchSpeed6 -= Time.deltaTime;
			GlitchSpeed7 -= Time.deltaTime;
			GlitchSpeed8 -= Time.deltaTime;
			GlitchSpeed9 -= Time.deltaTime;
			GlitchSpeed10 -= Time.deltaTime;
			GlitchSpeed11 -= Time.deltaTime;
			GlitchSpeed12 -= Time.deltaTime;
			GlitchSpeed13 -= Time.deltaTime;
			GlitchSpeed14 -= Time.deltaTime;
			GlitchSpeed15 -= Time.deltaTime;
			GlitchSpeed16 -= Time.deltaTime;
			GlitchSpeed17 -= Time.deltaTime;
			GlitchSpeed18 -= Time.deltaTime;
			GlitchSpeed19 -= Time.deltaTime;
			
			// Example: a delay of 0.02 and a 0.03 s frame give -0.01, so piece 1 jumps to base x
			// plus a value in -0.1 to 0.1 and waits 0.05 to 0.1 s again. The leftover is
			// discarded, so a piece jumps at most once per frame.
			if (GlitchSpeed1 <= 0f)
			{
				var gx1 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed1 = Random.Range(0.05f, 0.1f);
				// Only x moves; y and z come from the base, so the piece shifts sideways within
				// its parent's space.
				Glitch1.localPosition =
					new Vector3(
						
						Glitch1Pos.x + gx1,
						Glitch1Pos.y,
						Glitch1Pos.z);
			}
			
			// Pieces 2 to 19 repeat this step with their own delay, base and transform, so each
			// jumps on its own schedule.
			if (GlitchSpeed2 <= 0f)
			{
				var gx2 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed2 = Random.Range(0.05f, 0.1f);
				Glitch2.localPosition =
					new Vector3(
						
						Glitch2Pos.x + gx2,
						Glitch2Pos.y,
						Glitch2Pos.z);
			}
			
			if (GlitchSpeed3 <= 0f)
			{
				var gx3 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed3 = Random.Range(0.05f, 0.1f);
				Glitch3.localPosition =
					new Vector3(
						
						Glitch3Pos.x + gx3,
						Glitch3Pos.y,
						Glitch3Pos.z);
			}
			
			if (GlitchSpeed4 <= 0f)
			{
				var gx4 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed4 = Random.Range(0.05f, 0.1f);
				Glitch4.localPosition =
					new Vector3(
						
						Glitch4Pos.x + gx4,
						Glitch4Pos.y,
						Glitch4Pos.z);
			}
			
			if (GlitchSpeed5 <= 0f)
			{
				var gx5 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed5 = Random.Range(0.05f, 0.1f);
				Glitch5.localPosition =
					new Vector3(
						
						Glitch5Pos.x + gx5,
						Glitch5Pos.y,
						Glitch5Pos.z);
			}
			
			if (GlitchSpeed6 <= 0f)
			{
				var gx6 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed6 = Random.Range(0.05f, 0.1f);
				Glitch6.localPosition =
					new Vector3(
						
						Glitch6Pos.x + gx6,
						Glitch6Pos.y,
						Glitch6Pos.z);
			}
			
			if (GlitchSpeed7 <= 0f)
			{
				var gx7 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed7 = Random.Range(0.05f, 0.1f);
				Glitch7.localPosition =
					new Vector3(
						
						Glitch7Pos.x + gx7,
						Glitch7Pos.y,
						Glitch7Pos.z);
			}
			
			if (GlitchSpeed8 <= 0f)
			{
				var gx8 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed8 = Random.Range(0.05f, 0.1f);
				Glitch8.localPosition =
					new Vector3(
						
						Glitch8Pos.x + gx8,
						Glitch8Pos.y,
						Glitch8Pos.z);
			}
			
			if (GlitchSpeed9 <= 0f)
			{
				var gx9 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed9 = Random.Range(0.05f, 0.1f);
				Glitch9.localPosition =
					new Vector3(
						
						Glitch9Pos.x + gx9,
						Glitch9Pos.y,
						Glitch9Pos.z);
			}
			
			if (GlitchSpeed10 <= 0f)
			{
				var gx10 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed10 = Random.Range(0.05f, 0.1f);
				Glitch10.localPosition =
					new Vector3(
						
						Glitch10Pos.x + gx10,
						Glitch10Pos.y,
						Glitch10Pos.z);
			}
			
			if (GlitchSpeed11 <= 0f)
			{
				var gx11 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed11 = Random.Range(0.05f, 0.1f);
				Glitch11.localPosition =
					new Vector3(
						
						Glitch11Pos.x + gx11,
						Glitch11Pos.y,
						Glitch11Pos.z);
			}
			
			if (GlitchSpeed12 <= 0f)
			{
				var gx12 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed12 = Random.Range(0.05f, 0.1f);
				Glitch12.localPosition =
					new Vector3(
						
						Glitch12Pos.x + gx12,
						Glitch12Pos.y,
						Glitch12Pos.z);
			}
			
			if (GlitchSpeed13 <= 0f)
			{
				var gx13 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed13 = Random.Range(0.05f, 0.1f);
				Glitch13.localPosition =
					new Vector3(
						
						Glitch13Pos.x + gx13,
						Glitch13Pos.y,
						Glitch13Pos.z);
			}
			
			if (GlitchSpeed14 <= 0f)
			{
				var gx14 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed14 = Random.Range(0.05f, 0.1f);
				Glitch14.localPosition =
					new Vector3(
						
						Glitch14Pos.x + gx14,
						Glitch14Pos.y,
						Glitch14Pos.z);
			}
			
			if (GlitchSpeed15 <= 0f)
			{
				var gx15 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed15 = Random.Range(0.05f, 0.1f);
				Glitch15.localPosition =
					new Vector3(
						
						Glitch15Pos.x + gx15,
						Glitch15Pos.y,
						Glitch15Pos.z);
			}
			
			if (GlitchSpeed16 <= 0f)
			{
				var gx16 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed16 = Random.Range(0.05f, 0.1f);
				Glitch16.localPosition =
					new Vector3(
						
						Glitch16Pos.x + gx16,
						Glitch16Pos.y,
						Glitch16Pos.z);
			}
			
			if (GlitchSpeed17 <= 0f)
			{
				var gx17 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed17 = Random.Range(0.05f, 0.1f);
				Glitch17.localPosition =
					new Vector3(
						
						Glitch17Pos.x + gx17,
						Glitch17Pos.y,
						Glitch17Pos.z);
			}
			
			if (GlitchSpeed18 <= 0f)
			{
				var gx18 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed18 = Random.Range(0.05f, 0.1f);
				Glitch18.localPosition =
					new Vector3(
						
						Glitch18Pos.x + gx18,
						Glitch18Pos.y,
						Glitch18Pos.z);
			}
			
			if (GlitchSpeed19 <= 0f)
			{
				var gx19 = Random.Range(-0.1f, 0.1f);
				GlitchSpeed19 = Random.Range(0.05f, 0.1f);
				// As localPosition is relative to the parent, moving the parent carries every
				// piece along and the jitter stays centred on the same spot.
				Glitch19.localPosition =
					new Vector3(
						
						Glitch19Pos.x + gx19,
						Glitch19Pos.y,
						Glitch19Pos.z);
			}
		}
	}
}
