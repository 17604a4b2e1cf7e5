using UnityEngine;

public class LayerChange : MonoBehaviour {

	public GameObject ChangeObject;
	
	/// <summary>
	/// Awake copies the layer before any Start runs. ChangeObject must be assigned.
	/// </summary>
	void Awake() 
	{
		gameObject.layer = ChangeObject.layer;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
