using UnityEngine;

public class PanicGravity : MonoBehaviour {

    public GameObject Claire;
    public float RandomPanic;
    public float DistanceReq;
    public float Distance;
    public bool IncreasePanic;

	// Use this for initialization
	void Start () {
        // Make rigidbody gravity false
        GetComponent<Rigidbody>().useGravity = false;
        // Each prop gets its own thresholds, e.g. panic 5.2 and distance 3.1, so props don't all
        // drop together.
        RandomPanic = Random.Range(4.0f, 6.0f);
        DistanceReq = Random.Range(2.5f, 5.0f);
	}
	
	// Update is called once per frame
	void Update () {
        // See how far away it is from Claire
        Distance = Vector3.Distance(Claire.transform.position, transform.position);
        // If increase panic, it will
        if (IncreasePanic == true)
        {
            // While panic is rising, panic must fall to 1.5 before the prop drops. Within 4 units,
            // panic grows by 0.5 per second.
            RandomPanic = 1.5f; // Make easier to get rid of
            if ( Distance <= 4 ) {
                Claire.GetComponent<MainCharacter>().Panic += 0.5f * Time.deltaTime;
            }
        }
        // Will enable gravity when distance is required and random panic is less than required, also disables script
        if (Claire.GetComponent<MainCharacter>().Panic <= RandomPanic && Distance <= DistanceReq && DistanceReq != 0) {
            IncreasePanic = false;
            GetComponent<Rigidbody>().useGravity = true;
            // Disabling the component stops Update, so gravity is switched on only once.
            enabled = false;
        }
	}
}
