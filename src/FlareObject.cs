/*
 * A thrown flare flies right until it hits anything other than the player's graphic. It stuns
 * enemies entering its trigger for its remaining lifetime, dims its spotlight in the last second,
 * and then destroys itself.
 */
using UnityEngine;

public class FlareObject : MonoBehaviour {

	public float Lifetime = 10;
	public float Movetime = 1;
	public float Damage = 5;
	public float DamageOverTime = 2;

	public float Speed = 10;

	public float DownSpeed;
	public float DownMulti;

	//SPEED MULTIPLIER FOR SPEED!!
	public float SpeedMulti;

	public GameObject FlareGraphic;

	public float MoveStart;

	public GameObject FlareSpot;

	public bool DoesntRotate;

	public GameObject ColliderObject;

	void Awake () {
		// MoveStart keeps the configured value, while Movetime becomes 10 so the flare flies until
		// a collision zeroes it or 10 s pass.
		MoveStart = Movetime;
		Movetime = 10f;
	}

	// Use this for initialization
	void Start () {



	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.GetComponent<Enemy>())
		{
			ColliderObject = other.gameObject;
			// The stun lasts the flare's remaining lifetime, capped by the enemy's StunMax clamp.
			ColliderObject.GetComponent<Enemy>().StunTime = Lifetime;
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag != "ClaireGraphic")
		{
			Movetime = 0;
		}

		if (collision.gameObject.GetComponent<Enemy>())
		{
			ColliderObject = collision.gameObject;

		}
	}

	// Update is called once per frame
	void Update () {

		Movetime = Movetime - Time.deltaTime;

		if (Movetime > 0)
		{

			transform.Translate(Vector3.right * Speed * Time.deltaTime);
		}

		Lifetime = Lifetime - Time.deltaTime;

		// In the final second the light loses 8 intensity and 120 degrees of spot angle per
		// second.
		if (Lifetime <= 1)
		{
			if (FlareSpot)
			{
				FlareSpot.GetComponent<Light>().intensity = FlareSpot.GetComponent<Light>().intensity - 8f*Time.deltaTime;
				FlareSpot.GetComponent<Light>().spotAngle = FlareSpot.GetComponent<Light>().spotAngle - 120f*Time.deltaTime;
			}
		}

		if (Lifetime <= 0)
		{
			Destroy(gameObject);
		}
	}
}
