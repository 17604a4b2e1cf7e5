/*
 * Counts collected pieces toward one master object: each non-master piece, when the player is
 * within 1.5 units and presses E, adds one to the master's ChangeNumber and destroys itself, and
 * the master swaps its material and, at ChangeLimit, runs its finishing step.
 */
using UnityEngine;

public class DestroyChange : MonoBehaviour {

	public int MasterID;
	public bool Master;
	public int ChangeNumber;
	public int ChangeLimit;
	
	public GameObject MasterObject;
	
	public Material ChangeGraphic1;
	public Material ChangeGraphic2;
	
	public float SubDistance;
	
	public GameObject Claire;
	
	public GameObject SoundObject;
	
	void Awake () {
		if(Claire == null) {
			Claire = GameObject.FindGameObjectWithTag("Player");
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!Master) {
			SubDistance = Vector3.Distance(Claire.transform.position, transform.position);
			
			if(SubDistance <= 1.5f && Input.GetKeyDown(KeyCode.E)) {
				MasterObject.GetComponent<DestroyChange>().ChangeNumber += 1;
				if(SoundObject != null) {
					GameObject sound = Instantiate(SoundObject, transform.position, transform.rotation) as GameObject;
				}
				Destroy(gameObject);
			}
			
		}
		
		if(Master) {
			if(ChangeNumber == 1) {
				renderer.material = ChangeGraphic1;
			}
			if(ChangeNumber == 2) {
				renderer.material = ChangeGraphic2;
			}
			// With ChangeLimit 2, the second pickup first applies ChangeGraphic2 above and then
			// reaches this check in the same frame; the reset to -1 keeps this branch from running
			// again on later frames.
			if(ChangeNumber == ChangeLimit) {
				if(MasterID == 1) {
					Claire.GetComponent<Cutscene>().StartTimer();
					Claire.GetComponent<Cutscene>().DialogueText.text = "克莱尔：全部搞定了。 ";
				}
				ChangeNumber = -1;
			}
		}
	}
}
