using UnityEngine;

public class ProjectileScript : MonoBehaviour {

	public bool thrown;
	public float speed = .5f;
	public float maxDistance = 15f;

	private GameObject player;
	private float direction;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("v")) {
			thrown = true;
			direction = player.transform.localScale.x > 0 ? 1f : -1f;
		}
		if (thrown) {
			transform.position = new Vector3(transform.position.x + direction * speed, transform.position.y, transform.position.z);
			if (Vector3.Distance(transform.position, player.transform.position) > maxDistance) {
				thrown = false;
			}
		}
		// an enemy clears thrown when hit: back to the player
		if (!thrown) {
			transform.position = player.transform.position;
		}
		GetComponent<Collider2D>().enabled = thrown;
	}
}
