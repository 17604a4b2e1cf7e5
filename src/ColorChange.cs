using UnityEngine;

/// <summary>
/// Sets the material colour once on start.
/// </summary>
public class ColorChange : MonoBehaviour {
	public Color NewColor;
	
	// Use this for initialization
	void Start () {
		renderer.material.color = NewColor;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
