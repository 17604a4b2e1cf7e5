/*
 * Shows a closed-eye overlay on Claire for short blinks and fades this renderer in as her Health
 * drops.
 */
using UnityEngine;

public class EyesAnim : MonoBehaviour 
{
	public GameObject ClosedEyes;
	public GameObject Claire;
	public Material Eyes;
	public Material Empty;
	public Material TiredMat;
	public float BlinkTimer;
	public float BlinkDuration;
	public float Tired;
	
	public float RandomTired;
	public float RandomBlink;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The alpha below is Tired / 10, so Health 10 leaves it transparent and Health 4 gives
		// 0.6.
		Tired = 10f - Claire.GetComponent<MainCharacter>().Health;
		BlinkTimer = Mathf.Clamp(BlinkTimer -= Time.deltaTime, 0f, 100f);
		// Each blink lasts 0.125 s, and the next one starts 2–4 s later.
		if (BlinkTimer <= 0)
		{
			BlinkDuration = 0.125f;
			BlinkTimer = Random.Range(2f, 4f);
		}
		BlinkDuration = Mathf.Clamp(BlinkDuration -= Time.deltaTime, 0f, 10f);
		
		if (BlinkDuration > 0)
		{
			// The blink only shows while Claire idles in an idle animation and her current texture
			// is not the first back-facing frame.
			if (Claire.GetComponent<MainCharacter>().currentState == MainCharacter.CurrentState.Idle)
			{
				if (Claire.GetComponent<ClaireAnim>().animStatus == ClaireAnim.AnimStatus.Idle || Claire.GetComponent<ClaireAnim>().animStatus == ClaireAnim.AnimStatus.IdleBreathe)
				{
					if (Claire.GetComponent<ClaireAnim>().AnimatedObject.renderer.material.mainTexture != Claire.GetComponent<ClaireAnim>().back[0])
					{
					ClosedEyes.renderer.material = Eyes;
					}
				}
			}
		}
		// The overlay is cleared when the blink ends, whatever state Claire is in.
		if (BlinkDuration <= 0)
		{
			ClosedEyes.renderer.material = Empty;
		}
		
		renderer.material.color = new Color(1f, 1f, 1f, 1f * (Tired/10));
	}
}
