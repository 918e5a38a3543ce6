/*
 * Turns an enemy to face the player each frame by mirroring its sprite and health bar. It reads
 * the death flag from the Enemy_Health_Hit on the same object to stop turning and show a particle
 * effect, and it shifts the enemy sideways when the tagged projectile hits it.
 */
using UnityEngine;

public class Enemy_Walking : MonoBehaviour {

	GameObject player;
	GameObject projectile;
	GameObject melee;

	public GameObject healthBar;
	public GameObject animContainer;
	public GameObject particleSys;

	public float walkingSpeed;
	
	float n;

	public float walkingDirection;
	public float attackMoveBack;
	bool dead;


	public GameObject animeContainer;

	public int blinkNum = 10;
	
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		projectile = GameObject.FindGameObjectWithTag("Projectile");
		melee = GameObject.FindGameObjectWithTag ("Melee");

		particleSys.SetActive (false);
		particleSys.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "Particles";

		// Disables collisions between layers 0 and 12 for the whole physics world, not just this
		// enemy.
		Physics2D.IgnoreLayerCollision (0, 12, true);
		
	}
	
	// Update is called once per frame
	void Update () {

		float distanceX = this.transform.position.x - player.transform.position.x;
		// Sign of the offset, negated: the player on the left (distanceX > 0) gives -1, and on the
		// right gives +1.
		walkingDirection = (distanceX / Mathf.Abs (distanceX)) * -1.0f;

		dead = this.GetComponent<Enemy_Health_Hit> ().dead;
		if (Mathf.Abs (distanceX) < 20f && !dead)
		{
			transform.localEulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);

		}

		if (!dead)
		{

			if (walkingDirection < 1.0f)
			{
				this.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
				// The child bar's scale cancels the parent's 0.7, since 0.7 * 20/14 = 1, and the
				// negative x in the other branch undoes the parent flip.
				healthBar.transform.localScale = new Vector3 (20.0f / 14.0f, 20.0f / 14.0f, 20.0f / 14.0f);
			}
			else
			{
				this.transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
				healthBar.transform.localScale = new Vector3 (-20.0f / 14.0f, 20.0f / 14.0f, 20.0f / 14.0f);
			}

		}

		if (dead)
		{
			particleSys.SetActive(true);
		}
	}
	
	
	void OnCollisionEnter2D(Collision2D col)
	{
		
		if (col.gameObject == projectile)
		{
			projectile.GetComponent<ProjectileScript>().thrown = false;
			// Moves along walkingDirection by attackMoveBack; the sign of attackMoveBack decides
			// whether that is toward or away from the player.
			this.transform.position = new Vector3(this.transform.position.x +(attackMoveBack * walkingDirection),
			                                                       this.transform.position.y, 
			                                                       this.transform.position.z);
		}
		
		if (col.gameObject == melee)
		{
			
		}
		
	}
}
