using UnityEngine;

public class TutorialTrigger : MonoBehaviour {

	public int TutorialID;
	public GameObject Claire;
	
	public float Distance;
	
	void Start () 
	{
	 
	}
	
	
	void Update () {
	
		Distance = Vector3.Distance(transform.position, Claire.transform.position);
		
		//could make this more into an array but for the few tutorials used, who cares
		if (Distance <= 1f)
		{
			// Only ID 1 sets text; other IDs restart the timer with whatever text is already
			// shown.
			if (TutorialID == 1)
			{
				Claire.GetComponent<Cutscene>().TutorialText.text = "按空格键跳跃。";
			}
			
			
			Claire.GetComponent<Cutscene>().TutorialTextTimer = 3f;
			
			// Deactivating makes each hint show only once.
			gameObject.SetActive(false);
		}
	}
}
