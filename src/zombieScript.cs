/*
 * Runs a zombie with two body states. While it is alive, its limb rigidbodies are kinematic with
 * their colliders off, and it walks toward the player when within 20 units on x and no more than 5
 * below. On death the limbs turn physical, the animator stops and the sprites fade until the
 * object is destroyed. Damage comes from projectile contact or MoveBack, and FixedUpdate drives
 * everything using the tagged player's playerHealth.
 */
using UnityEngine;

public class zombieScript : MonoBehaviour {

    public GameObject health_red;
    public GameObject health_bg;
    public GameObject healthBar;

    public GameObject particleSys;

    public GameObject zombieAnim;


    public GameObject head;
    public GameObject body;
    public GameObject armL;
    public GameObject armR;
    public GameObject legL;
    public GameObject legR;

    public float walkingSpeed;

    float deadTime;

    GameObject player;
    GameObject projectile;
    GameObject melee;
    public bool dead;


    float walkingDirection;
    public float attackMoveBack;

    float scaleNum;
    float healthBarScaleNum;

    float health = 100;

    Component[] sprites;
    float alphaDecrement = 0.01f;

    bool killCounted;

    /// <summary>
    /// Starts at 10, above the 1.5 flash threshold, so there is no red flash at spawn.
    /// </summary>
    float damageTimer = 10;

    /// <summary>
    /// Holds the last sprite's alpha during fading; the object is destroyed once it reaches zero.
    /// </summary>
    float alphaTimer = 1;

	// Use this for initialization
	void Start () {

        player = GameObject.FindGameObjectWithTag("Player");
        projectile = GameObject.FindGameObjectWithTag("Projectile");
        melee = GameObject.FindGameObjectWithTag("Melee");

        dead = false;

        scaleNum = this.transform.localScale.x;
        healthBarScaleNum = healthBar.transform.localScale.x;

        particleSys.SetActive(false);
        particleSys.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Particles";

        // The limbs start kinematic with their colliders off, so the animation, not physics, poses
        // them.
        setRigidbodyKinematic(true);


        // Disables collisions between layers 12 and 14 for the whole physics world.
        Physics2D.IgnoreLayerCollision(12, 14, true);

        sprites = GetComponentsInChildren<SpriteRenderer>();

        // Faces a random side at spawn, and the health bar is flipped together with the body so
        // their mirrored scales stay in step.
        if (Random.Range(0f, 1.0f) < 0.5f)
        {
            this.transform.localScale = new Vector3(scaleNum, scaleNum, scaleNum);
            healthBar.transform.localScale = new Vector3(healthBarScaleNum, healthBarScaleNum, healthBarScaleNum);
        }
        else
        {
            this.transform.localScale = new Vector3(-scaleNum, scaleNum, scaleNum);
            healthBar.transform.localScale = new Vector3(-healthBarScaleNum, healthBarScaleNum, healthBarScaleNum);
        }

    }

    /// <summary>
    /// Passing true puts every limb under animation control with its collider off. Passing false
    /// hands the limbs to physics with their colliders on, which gives the ragdoll used on death.
    /// </summary>
    void setRigidbodyKinematic(bool arg)
    {
        head.GetComponent<Rigidbody2D>().isKinematic = arg;
        body.GetComponent<Rigidbody2D>().isKinematic = arg;
        armL.GetComponent<Rigidbody2D>().isKinematic = arg;
        armR.GetComponent<Rigidbody2D>().isKinematic = arg;
        legL.GetComponent<Rigidbody2D>().isKinematic = arg;
        legR.GetComponent<Rigidbody2D>().isKinematic = arg;

        head.GetComponent<CircleCollider2D>().enabled = !arg;
        body.GetComponent<BoxCollider2D>().enabled = !arg;
        armL.GetComponent<BoxCollider2D>().enabled = !arg;
        armR.GetComponent<BoxCollider2D>().enabled = !arg;
        legL.GetComponent<BoxCollider2D>().enabled = !arg;
        legR.GetComponent<BoxCollider2D>().enabled = !arg;

        if (this.gameObject.name != "Zombie")
        {
            head.GetComponent<Rigidbody2D>().isKinematic = arg;
            head.GetComponent<CircleCollider2D>().enabled = !arg;
        }
    }

	void FixedUpdate () {
        float distance = Vector3.Distance(player.transform.position, this.transform.position);

        float distanceX = player.transform.position.x - this.transform.position.x;

        float distanceY = player.transform.position.y - this.transform.position.y;


        // After MoveBack resets it to 0, about 15 steps of 0.1 pass before it reaches 1.5 and the
        // red tint clears.
        damageTimer += 0.1f;

        if (damageTimer < 1.5f)
        { redOut(true); }
        else { redOut(false); }

        walkingDirection = (distanceX / Mathf.Abs(distanceX)) * 1f;

        // Health is a float, so 45 gives a bar width of 4.5.
        health_red.transform.localScale = new Vector3(10 * health / 100, 1.5f, 1);
        if (health <= 0)
        {
            dead = true;
            
            // killCounted makes the score rise once, even though this block runs every step while
            // health stays at or below zero.
            if (!killCounted)
            {
                killCounted = true;
                GameObject.FindGameObjectWithTag("Console").GetComponent<scoreInfoText>().killScore++;
            }
        }
        
        if (dead)
        {
            fadeOut();

            particleSys.SetActive(true);
            setRigidbodyKinematic(false);
            zombieAnim.GetComponent<Animator>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            if (alphaTimer <= 0)
            {
                Destroy(this.gameObject);
            }
        }

        // Chases only while both are alive, within 20 units on x and no more than 5 units below
        // the player; the root collider and body are switched on only during the chase.
        if (Mathf.Abs(distanceX) < 20f && distanceY > -5f && !dead && !player.GetComponent<playerHealth>().dead)
        {
            transform.position = new Vector3(this.transform.position.x + (walkingSpeed * walkingDirection),
                                                    this.transform.position.y,
                                                    this.transform.position.z);

            transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            zombieAnim.GetComponent<Animator>().SetBool("walking", true);

            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<Rigidbody2D>().isKinematic = false;


        }
        // Any of these out-of-range cases parks the root: walking animation off, collider off and
        // body kinematic.
        if (Mathf.Abs(distanceX) >= 20f || (distanceY <= -5f && !dead) || player.GetComponent<playerHealth>().dead)
        {
            zombieAnim.GetComponent<Animator>().SetBool("walking", false);
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().isKinematic = true;
        }
        
        if (!dead && Mathf.Abs(distanceX) < 20f && distanceY > -5f)
        {


            // distanceX is player minus zombie, so -1 means the player is on the left, which keeps
            // the positive base scale; on the right the body and bar are mirrored.
            if (walkingDirection < 1.0f)
            {
                this.transform.localScale = new Vector3(scaleNum, scaleNum, scaleNum);
                healthBar.transform.localScale = new Vector3(healthBarScaleNum, healthBarScaleNum, healthBarScaleNum);
            }
            else
            {

                this.transform.localScale = new Vector3(-scaleNum, scaleNum, scaleNum);
                healthBar.transform.localScale = new Vector3(-healthBarScaleNum, healthBarScaleNum, healthBarScaleNum);
            }

        }


        

	}

    void fadeOut()
    {
        foreach (SpriteRenderer childRenderer in sprites)
        {
            // Each step lowers alpha by 0.01 while tinting red, so from full opacity the fade
            // takes about 100 fixed steps.
            float alphaVal = childRenderer.color.a - alphaDecrement;
            alphaTimer = alphaVal;

            childRenderer.color = new Color(1.0f, 0.2f, 0.2f, alphaVal);
        }

        // The health check in FixedUpdate sets killCounted first, so this branch only scores when
        // dead was set while health was still above zero.
        if (!killCounted)
        {
            killCounted = true;
            GameObject.FindGameObjectWithTag("Console").GetComponent<console>().killScore++;
        }

    }

    void redOut(bool redBool)
    {
        
        if (!dead)
        {
            if (redBool)
            {
                foreach (SpriteRenderer childRenderer in sprites)
                {
                    
                    childRenderer.color = new Color(1.0f, 0.2f, 0.2f, 1.0f);
                }
            }
            else
            {
                foreach (SpriteRenderer childRenderer in sprites)
                {

                    childRenderer.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
            }


        }
    }

    /// <summary>
    /// Only lowers health and restarts the red flash timer; the position is not changed here.
    /// </summary>
    public void MoveBack(float damageAmount)
    {
        health -= damageAmount;
        damageTimer = 0.0f;
    }


void OnCollisionEnter2D(Collision2D col)
    {
       
        if (col.gameObject == projectile)
        {
            projectile.GetComponent<ProjectileScript>().thrown = false;
            health -= 10;
           

        }

        if (col.gameObject == player)
        {
            // The sign of the x offset from the hitting object picks the knock-back side: a zombie
            // to its right is sent right and up.
            Vector3 dir = this.transform.position - col.gameObject.transform.position;
            dir.Normalize();
            if (dir.x > 0)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 5);
            }
            else {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
            }

        }
        

        // Melee contact only knocks the zombie back harder; health is not changed here.
        if (col.gameObject == melee)
        {
            Vector3 dir = this.transform.position - col.gameObject.transform.position;
            dir.Normalize();
            if (dir.x > 0)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(8, 10);
            }
            else {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(-8, 10);
            }
        }

    }
}
