using UnityEngine;

/// <summary>
/// Camera effects: a fade to or from black, a white overlay as strong as WhiteTimer (full from 1
/// up), a shake while CameraShakeTimer runs, and a drift of MoveDirection per second while
/// MoveTimer runs. A fade to black holds until FadeFromBlack, unless tempFade is set: then it
/// comes back by itself once black. fast triples the fade speed.
/// </summary>
public class CameraShake : MonoBehaviour {
	
	public bool tempFade;
	public bool fast;
	
	public float CameraShakeTimer;
	public float WhiteTimer;
	
	public float MoveTimer;
	public Vector3 MoveDirection;
	
	// A plain white texture, stretched over the screen and tinted black or white.
	public Texture FadeTexture;
	
	// 0 is clear, 1 is full black.
	private float fade;
	// 1 while fading to black, -1 while fading from black, 0 while no fade was ever asked for.
	private int fadeDirection;
	private bool whiteFading;
	private Vector3 shakeOffset;
	
	/// <summary>
	/// How black the screen is, from 0 (clear) to 1 (black).
	/// </summary>
	public float FadeAmount {
		get { return fade; }
	}
	
	/// <summary>
	/// Starts or keeps up a fade to black; calling it every frame changes nothing more.
	/// </summary>
	public void FadeToBlack() {
		fadeDirection = 1;
	}
	
	/// <summary>
	/// Fades back from black. A camera that was never faded starts from full black, so a scene can
	/// open with a fade in.
	/// </summary>
	public void FadeFromBlack() {
		if (fadeDirection == 0) {
			fade = 1f;
		}
		fadeDirection = -1;
	}
	
	/// <summary>
	/// A white flash that fades out over one second.
	/// </summary>
	public void WhiteFade() {
		WhiteTimer = 1f;
		whiteFading = true;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// One second for a fade, a third of that when fast.
		float fadeSpeed = 1f;
		if (fast) {
			fadeSpeed = 3f;
		}
		fade = Mathf.Clamp01(fade + fadeDirection * fadeSpeed * Time.deltaTime);
		// A temporary fade turns back once black; a caller that keeps asking for black holds it
		// there. tempFade and fast last one fade and clear once the screen is clear again.
		if (tempFade) {
			if (fadeDirection == 1 && fade >= 1f) {
				fadeDirection = -1;
			}
			else if (fadeDirection == -1 && fade <= 0f) {
				tempFade = false;
				fast = false;
			}
		}
		
		// Only WhiteFade's flash runs down by itself; otherwise the callers drive WhiteTimer.
		if (whiteFading) {
			WhiteTimer -= Time.deltaTime;
			if (WhiteTimer <= 0f) {
				whiteFading = false;
			}
		}
		if (WhiteTimer < 0f) {
			WhiteTimer = 0f;
		}
		
		// The last shake offset is taken back first, so anything else moving the camera is kept.
		transform.localPosition -= shakeOffset;
		shakeOffset = Vector3.zero;
		if (CameraShakeTimer > 0f) {
			CameraShakeTimer -= Time.deltaTime;
			// Up to 0.2 each way, easing out over the last second.
			float strength = 0.2f * Mathf.Clamp01(CameraShakeTimer);
			shakeOffset = new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0f);
			transform.localPosition += shakeOffset;
		}
		
		if (MoveTimer > 0f) {
			MoveTimer -= Time.deltaTime;
			transform.position += MoveDirection * Time.deltaTime;
		}
	}
	
	void OnGUI () {
		if (FadeTexture == null) {
			return;
		}
		Rect screen = new Rect(0, 0, Screen.width, Screen.height);
		float white = Mathf.Clamp01(WhiteTimer);
		if (white > 0f) {
			GUI.color = new Color(1f, 1f, 1f, white);
			GUI.DrawTexture(screen, FadeTexture);
		}
		if (fade > 0f) {
			GUI.color = new Color(0f, 0f, 0f, fade);
			GUI.DrawTexture(screen, FadeTexture);
		}
		GUI.color = Color.white;
	}
}
