using UnityEngine;

[AddComponentMenu("Game/Light Flicker")]
[RequireComponent(typeof(Light))]
public class LightFlicker : MonoBehaviour 
{
	private Light mLight;
	
	// mOriginal keeps track of the original intensity value of the light being flickered.
	private float mOriginal;
	// mTarget keeps track of what the target intensity for lerped flicker is.
	private float mTarget;
	// mNextChange tracks time elapsed, and prevents the flicker from occurring too frequently.
	private float mNextChange;
	
	// variationPercent is a factor that multiplies mOriginal by varying degree.
	// (0.85f, 1.15f) is a medium intensity flicker, wheras something like (0.92f, 1.08f) gives a more subtle flicker.
	public Vector2 variationPercent = new Vector2(0.85f, 1.15f);
	// changeFrequency is the time in seconds that must pass before a new target intensity is picked.
	// A low value results in frequent flicker, a higher value in flicker every so often.
	public float changeFrequency = 0.01f;
	// changeSpeed defines how quickly the flicker will balance out. A low value, such as 0.01f, will result in a slower lerp to the new intensity.
	// A value of, say, 2.5f will result in a snappier and more distinct flicker.
	public float changeSpeed = 30f;
	
	public bool Sound;
	public GameObject SoundObject;
	public float OffTimer;
	public GameObject Claire;
	public float Distance;
	private float LightOffTimer;
	public bool Auto;
	
	void Awake()
	{
		if (Claire == null)
		{
			Claire = GameObject.FindGameObjectWithTag("Player");
		}
		// A random first delay keeps several crackling lights from going off in step.
		OffTimer = Random.Range(0f, 3f);
	}
	
	// Use this for initialization.
	void Start() 
	{		
		// Initialize our pointer to the Light component as well as mOriginal and mTarget.
		mLight = GetComponent<Light>();
		mOriginal = mLight.intensity;
		mTarget = mOriginal;
	}
	
	void Update() 
	{
		// With no player the distance stays 0, so the light flickers as if she were near.
		if (Claire != null)
		{
			Distance = Vector3.Distance(Claire.transform.position, transform.position);
		}
		
		if (Sound)
		{
			if (SoundObject != null && Claire != null)
			{
				// LightOffTimer counts down only while sound is on and both objects exist. The
				// light stays dark for 0.05 to 0.1 s after each crackle.
				LightOffTimer -= Time.deltaTime;
				
				if (Distance <= 25f)
				{
					OffTimer -= Time.deltaTime;
					if (OffTimer <= 0f)
					{
						GameObject Clone = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;
						Clone.GetComponent<AudioSource>().pitch = Random.Range(0.98f, 1.02f);
						// While the player is within 25, the next crackle follows 0.1 to 1 s
						// later.
						OffTimer = Random.Range(0.1f, 1f);
						GetComponent<Light>().enabled = false;
						LightOffTimer = Random.Range(0.05f, 0.1f);
					}
				}
				
				if (LightOffTimer <= 0f)
				{
					GetComponent<Light>().enabled = true;
				}
			}
		}
	
		// Auto lights flicker at any distance. Others keep their last intensity once the player is
		// beyond 25.
		if (Auto || Distance <= 25f)
		{
			// Begin by checking if enough time has passed to allow for a light flicker.
			// If mNextChange is larger than Time.time, we're not ready to use this frame to do a light flicker.
			if (mNextChange < Time.time)
			{
				// Prepare to continue the following protocol after another period has passed.
				mNextChange = Time.time + changeFrequency;
	 
				// This is where the light's new target intensity is determined when using a lerped flicker.
				// It's multiplied by the value returned by the random float generator using Random.Range, which uses the (variationPercent.x, variationPercent.y) range as the parameters.
				mTarget = mOriginal * Random.Range(variationPercent.x, variationPercent.y);
			}
	 
			// Lerp (linearly interpolate) between the current intensity and the target value.
			mLight.intensity = Mathf.Lerp(mLight.intensity, mTarget, Time.deltaTime * changeSpeed);
		}
	}
}
