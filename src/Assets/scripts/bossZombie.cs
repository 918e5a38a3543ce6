/*
 * Drives a boss that stays fixed in place while its body bobs up and down. It flashes red briefly
 * when struck by the tagged melee or projectile object, and spawns a zombie prefab every 2.5
 * seconds. Update runs the bob, the flash timer and the spawn timer in turn each frame.
 */
using UnityEngine;

public class bossZombie : MonoBehaviour {

	private GameObject player;
	private GameObject projectile;
	private GameObject melee;

	public GameObject body;
	public GameObject prefabZombie;

	private float y;
	private float yIncrement;

	private bool damaged;

	private SpriteRenderer[] allChildren;

	private float damagedTime;
	private float zombieInstantiateTime;

	// Use this for initialization
	void Start () {

		// Caches every child SpriteRenderer once, so the red tint covers the whole body.
		allChildren = GetComponentsInChildren<SpriteRenderer> ();

		player = GameObject.FindGameObjectWithTag ("Player");
		projectile = GameObject.FindGameObjectWithTag ("Projectile");
		melee = GameObject.FindGameObjectWithTag ("Melee");
	}
	
	// Update is called once per frame
	void Update () {

		yIncrement += 0.1f;
		// The bob is based on frame count rather than time. y = sin(yIncrement) * 0.3 + 4.5 stays
		// between 4.2 and 4.8.
		y = Mathf.Sin (yIncrement) * 0.3f + 4.5f;
		transform.position = new Vector3 (57.63883f, 14.13496f, -2.729361f);
		body.transform.position = new Vector3 (body.transform.position.x, y, body.transform.position.z);

		if (damaged) 
		{
			setMaterialColor (Color.red);
			damagedTime += Time.deltaTime;
		}

		// The flash ends once more than 0.1 seconds have added up since the hit, and then the
		// colour returns to white.
		if (damagedTime > 0.1f) 
		{
			damagedTime = 0;
			setMaterialColor (Color.white);
			damaged = false;
		}

		if (zombieInstantiateTime > 2.5f) {
			GameObject zombieClone = Instantiate (prefabZombie) as GameObject;
			// The integer Random.Range(0, 2) gives 0 or 1, so the spawn x is 25 or 45.
			float spawnPosCond = (Mathf.Floor (Random.Range (0, 2)) * 20) + 25;
			zombieClone.transform.position = new Vector3 (spawnPosCond, 15f, -2.729361f);
			zombieInstantiateTime = 0;
		}
		zombieInstantiateTime += Time.deltaTime;

	}

	void setMaterialColor(Color color)
	{
		foreach (SpriteRenderer childObj in allChildren) {
			childObj.GetComponent<SpriteRenderer> ().color = color;
		}
	}
		
	void OnCollisionEnter2D(Collision2D col) {
		// Compares against the single objects found by tag in Start, so only those exact instances
		// count as hits.
		if (col.gameObject == melee) {
			damaged = true;
		}
		if (col.gameObject == projectile) {
			damaged = true;
		}
	}
}
