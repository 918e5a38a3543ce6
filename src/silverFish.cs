/*
 * Drives a small enemy that walks toward the player when within 10 units on x and faces them. It
 * dies on first contact with the tagged projectile or melee object, then shows an explosion, hides
 * its animation and destroys itself after a frame-counted delay.
 */
using UnityEngine;

public class silverFish : MonoBehaviour {

	GameObject player;
	GameObject projectile;
	GameObject melee;

	float walkingDirection;
	public float walkingSpeed;

	public bool dead;

	float killTimer;

	public GameObject explodeParticleSys;
	public GameObject animContainer;

	// Use this for initialization
	void Start () {
	
		player = GameObject.FindGameObjectWithTag ("Player");
		projectile = GameObject.FindGameObjectWithTag ("Projectile");
		melee = GameObject.FindGameObjectWithTag ("Melee");

		explodeParticleSys.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "Particles";

		explodeParticleSys.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		float distanceX = this.transform.position.x - player.transform.position.x;
		walkingDirection = (distanceX / Mathf.Abs (distanceX)) * -1.0f;

		if (Mathf.Abs (distanceX) < 10f && !dead) {
			// Moves walkingSpeed units per frame, so its speed depends on frame rate.
			transform.position = new Vector3 (this.transform.position.x + (walkingSpeed * walkingDirection),
			                                 this.transform.position.y,
			                                 this.transform.position.z);
			
			transform.localEulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);
			
		}
		
		if (!dead)
		{
			
			if (walkingDirection < 1.0f)
			{
				this.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);

			}
			else
			{
				this.transform.localScale = new Vector3 (-0.7f, 0.7f, 0.7f);
			}
			
		}

		if (dead)
		{
			explodeParticleSys.SetActive(true);
			animContainer.SetActive(false);
			killTimer++;
		}


		// Counts frames after death: the 61st frame pushes killTimer to 61 and destroys the
		// object.
		if (killTimer > 60)
		{
			Destroy(this.gameObject);
		}

	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject == projectile || col.gameObject == melee)
		{
			dead = true;

			GetComponent<BoxCollider2D>().enabled = false;
			// With the collider and gravity off, the dead body neither falls nor collides while
			// the explosion plays.
			GetComponent<Rigidbody2D>().gravityScale = 0f;
		}

	}
}
