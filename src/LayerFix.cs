/*
 * On Awake, logs this object's layer and moves its children, down to four levels of nesting, onto
 * layer 5. The object itself and any deeper descendants keep their layers.
 */
using UnityEngine;

public class LayerFix : MonoBehaviour {
	
	GameObject ThisObject;
	
	void Awake()
	{
		Debug.Log(""+gameObject.layer);
		ThisObject = gameObject;
		
		foreach(Transform  child in transform)
		{
			child.gameObject.layer = 5;
			foreach(Transform child2 in child)
			{
				child2.gameObject.layer = 5;
				
				foreach(Transform child3 in child2)
				{
					child3.gameObject.layer = 5;
					
					foreach(Transform child4 in child3)
					{
						child4.gameObject.layer = 5;
					}
				}
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
