/*
 * Fires a one-shot light effect when the player comes near or, in return mode, after the player
 * has come close and moved away again. PopLight disables the light, swaps its material, spawns a
 * sound and enables a follow-up object. It then deactivates this trigger, so Update stops running.
 */
using UnityEngine;

public class LightTrigger : MonoBehaviour {
	
	public GameObject Sound;
	public GameObject LightObject;
	public GameObject LightGraphic;
	public Material GraphicChange;
	
	
	public GameObject Claire;
	public float Distance = 5;
	public float ReturnDistance = 1;
	public float LightDistance = 2;
	
	public bool RequiresReturn;
	public bool RequiresDirection;
	
	public bool Right;
	public bool FirstHit;
	public GameObject TurnOnObject;
	public bool Triggered;
	
	// Use this for initialization
	void Awake () {
		
		if(Claire==null)
		{
			Claire = GameObject.FindGameObjectWithTag("Player");
		}
	}
	
	void Start () {
	
	}
	
	void PopLight()
	{
		Triggered = true;
		LightObject.SetActiveRecursively(false);
		if(GraphicChange!=null)
		{
			LightGraphic.renderer.material = GraphicChange;
		}
		
		if(Sound!=null)
		{
			GameObject thissound = Instantiate(Sound, LightObject.transform.position, LightObject.transform.rotation) as GameObject;
		}
		
		if(TurnOnObject!=null)
		{
			TurnOnObject.SetActive(true);
		}
		
		gameObject.SetActive(false);
	}
	
	void Update () 
	{
		if(Claire!=null)
		{
		Distance = Vector3.Distance(Claire.transform.position, transform.position);
			if(Distance<=LightDistance && !RequiresReturn && !Triggered)
			{
				PopLight();
			}
			
			if(RequiresReturn)
			{
				// Arming uses a fixed 2 units, independent of LightDistance; the light pops only on a
				// later frame, once the player is beyond those 2 units again.
				if(Distance<=2)
				{
					FirstHit = true;
				}
				
				else if(FirstHit)
				{
					// With the default ReturnDistance of 1, any distance past the 2-unit arming
					// radius already passes this test, so the light pops on the first frame the
					// armed player leaves that radius.
					if(Distance>=ReturnDistance && !RequiresDirection)
					{
						PopLight();
					}
					
					else if(Distance>=ReturnDistance && RequiresDirection)
					{
						// Right requires the player to be to the right of the trigger in world x.
						// Equal x pops the light in neither direction.
						if(Right)
						{
							if(Claire.transform.position.x>transform.position.x)
						{
							PopLight();
						}
						}
						
						if(!Right)
						{
							if(Claire.transform.position.x<transform.position.x)
						{
							PopLight();
						}
					}
				}
			}
		}
	}
		
	}
}
