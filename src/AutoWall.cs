using UnityEngine;

public class AutoWall : MonoBehaviour {
	
	public float scaleX = 1.0f;
	public float scaleY = 1f;

	void Awake () {

		// One texture repeat per 50 units of width: an x scale of 200 gives 4 repeats.
		scaleX = transform.localScale.x/50;

		GetComponent<Renderer>().material.SetTextureScale ("_MainTex",new Vector2(scaleX,scaleY));
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
