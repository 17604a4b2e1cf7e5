/*
 * Lures the nearest enemy away from the player for a limited time. Each frame it registers itself
 * as that enemy's Bait, so the enemy targets it. Health drains while the enemy is close and during
 * the bait's last 3 seconds, and soul markers switch off as it falls. At zero health it hands the
 * enemy back to the player and destroys itself.
 */
using UnityEngine;

public class Bait : MonoBehaviour {

	public float BaitLifetime;
	public GameObject Soul1, Soul2, Soul3, Soul4, Soul5;
	public GameObject enemy;
	public GameObject Player;
	public float EnemyDistance;

	public float Health = 5;

	// Use this for initialization
	void Awake () {
		// Gives the flare the same countdown as the bait, and FlareObject destroys the object when
		// that countdown ends.
		GetComponent<FlareObject>().Lifetime = BaitLifetime;
		enemy = GameObject.FindGameObjectWithTag("Enemy");

	}

	// Use this for initialization
	void Start () {

		// Compares squared distances, which gives the same order without square roots; this
		// replaces the tagged enemy Awake found, and with no enemies that one stays.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		float closestDistance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject candidate in enemies)
		{
			Vector3 offset = candidate.transform.position - position;
			float sqrDistance = offset.sqrMagnitude;
			if (sqrDistance < closestDistance)
			{
				closestDistance = sqrDistance;
				enemy = candidate;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		BaitLifetime = BaitLifetime - Time.deltaTime;

		// Drains 1 per second; within 3.75 units of the enemy a further 1 per second is added, so
		// 2 in total.
		if (BaitLifetime <= 3)
		{
			Health = Health - 1f * Time.deltaTime;
		}

		if (Player == null)
		{

			Player = GameObject.FindGameObjectWithTag("Player");
		}

		if (enemy != null)
		{
			enemy.GetComponent<Enemy>().Bait = transform.gameObject;

			EnemyDistance = Vector3.Distance(transform.position, enemy.transform.position);

			if (EnemyDistance <= 3.75f)
			{
				Health = Health - Time.deltaTime;
			}

			// Health starts at 5, so each whole point lost turns off one more marker, e.g. 2.5
			// turns off Soul2 with Soul1 already off.
			if (Health < 4f && Health >= 3)
			{
				Soul1.SetActive(false);
			}
			if (Health < 3f && Health >= 2)
			{
				Soul2.SetActive(false);
			}
			if (Health < 2f && Health >= 1)
			{
				Soul3.SetActive(false);
			}
			if (Health < 1f && Health > 0 )
			{
				Soul4.SetActive(false);
			}

			if (Health <= 0)
			{
				// Restores the player as the target before clearing Bait, so the enemy goes back
				// to chasing the player.
				enemy.GetComponent<Enemy>().Player = Player;
				enemy.GetComponent<Enemy>().Bait = null;
				Destroy(gameObject);


			}

		}

	}
}
