/*
 * Controls a staff zombie that walks toward the player, shows a health bar, flashes red when hurt,
 * and fades out before destroying itself on death. FixedUpdate does all per-step work from shared
 * fields. It redraws the bar from health, advances damageTimer for the tint, detects death and
 * runs the fade, then walks or stops depending on distance. Projectile hits lower health, while
 * the player and the melee object only knock the zombie up and away. MoveBack is the public way to
 * deal damage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class zombie_Staff : MonoBehaviour {

    public GameObject health_red;
    public GameObject health_bg;
    public GameObject healthBar;
    public GameObject particleSys;
    // zombie walk and eating animation
    public GameObject zombieAnim;

    public GameObject head;
    public GameObject body;
    public GameObject armL;
    public GameObject armR;

    public float walkingSpeed;
    private float health = 100;
    private float damageTimer = 10;
    /// <summary>
    /// Holds the last sprite's alpha after each fade step; the object is destroyed when it reaches
    /// zero.
    /// </summary>
    private float alphaTimer = 1;
    /// <summary>
    /// Alpha lost per physics step while dead; it must be positive for the object ever to be
    /// destroyed, e.g. 0.02 takes 50 steps.
    /// </summary>
    public float alphaDecrement;
    private float deadTime;
    private GameObject player;
    private GameObject projectile;
    private GameObject melee;
    public bool dead;

    private float walkingDirection;

    // move backward when attacked

    public float attackMoveBack;
    private float scaleNum;
    private float healthBarScaleNum;
    private Component[] sprites;
    private bool killCounted;

    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
        projectile = GameObject.FindGameObjectWithTag("Projectile");
        melee = GameObject.FindGameObjectWithTag("Melee");
        dead = false;
        scaleNum = transform.localScale.x;
        // The bar's starting x scale, flipped in step with the body's facing.
        healthBarScaleNum = healthBar.transform.localScale.x;

        particleSys.SetActive(false);
        particleSys.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Particles";

        setRigidbodyKinematic(true);

        Physics2D.IgnoreLayerCollision(12, 14, true);

        sprites = GetComponentsInChildren<SpriteRenderer>();

    }

    /// <summary>
    /// Toggles only the four limbs: kinematic with colliders off when true, simulated with
    /// colliders on when false. It does not reparent them, and it is called every step while dead.
    /// </summary>
    private void setRigidbodyKinematic(bool arg) {
        head.GetComponent<Rigidbody2D>().isKinematic = arg;
        body.GetComponent<Rigidbody2D>().isKinematic = arg;
        armL.GetComponent<Rigidbody2D>().isKinematic = arg;
        armR.GetComponent<Rigidbody2D>().isKinematic = arg;

        head.GetComponent<CircleCollider2D>().enabled = !arg;
        body.GetComponent<BoxCollider2D>().enabled = !arg;
        armL.GetComponent<BoxCollider2D>().enabled = !arg;
        armR.GetComponent<BoxCollider2D>().enabled = !arg;

    }


    void FixedUpdate () {

        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        float x_displacement = player.transform.position.x - transform.position.x;
        float y_displacement = player.transform.position.y - transform.position.y;
        walkingDirection = (x_displacement/Mathf.Abs(x_displacement))*1;

        // The bar's width is a tenth of health: 100 gives 10 and 50 gives 5; it turns negative if
        // health falls below zero.
        health_red.transform.localScale = new Vector3((10 * health)/100, 1.5f,1);

        // After MoveBack zeroes damageTimer, the sprites stay red for about 15 steps until it
        // reaches 1.5; it starts at 10, so a new zombie is not red.
        damageTimer += .1f;

        if (damageTimer < 1.5f) {
            redOut(true);
        } else {
            redOut(false);
        }

        // The kill is scored once, guarded by killCounted.
        if(health <= 0){
            dead = true;
            if(!killCounted) {
                killCounted = true;
                GameObject.FindGameObjectWithTag("Console").GetComponent<scoreInfoText>().killScore++;
            }
        }

        // Fading runs every step while dead, and the zombie is destroyed once alpha reaches zero.
        if (dead) {
            fadeOut();
            particleSys.SetActive(true);

            setRigidbodyKinematic(false);
            
            zombieAnim.GetComponent<Animator>().enabled = false;

            GetComponent<PolygonCollider2D>().enabled = false;

            if(alphaTimer <= 0) {
                Destroy(gameObject);
            }


        }

        // Walks only while within 20 units horizontally, with the player no more than 5 units
        // below and both alive; the root collider and body are enabled only in this state.
        if(Mathf.Abs(x_displacement) < 20 && y_displacement > -5 && !dead && !player.GetComponent<playerHealth>().dead){
            transform.position = new Vector3(transform.position.x + walkingSpeed * walkingDirection, transform.position.y, transform.position.z);
            transform.localEulerAngles = new Vector3(0,0,0);
            zombieAnim.GetComponent<Animator>().SetBool("walking",true);

            GetComponent<PolygonCollider2D>().enabled = true;
            GetComponent<Rigidbody2D>().isKinematic = false;
        }


        // Stops and makes the root kinematic when the player is far away, is well below a living
        // zombie, or is dead.
        if (Mathf.Abs(x_displacement) >= 20 || ((y_displacement <= -5 && !dead) || player.GetComponent<playerHealth>().dead)) {
            zombieAnim.GetComponent<Animator>().SetBool("walking", false);
            GetComponent<PolygonCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().isKinematic = true;
        }

        if(!dead){
            if(walkingDirection < 1){
                transform.localScale = new Vector3(scaleNum,scaleNum,scaleNum);
                healthBar.transform.localScale = new Vector3(healthBarScaleNum,healthBarScaleNum,healthBarScaleNum);
            } else {
                transform.localScale = new Vector3(-scaleNum,scaleNum,scaleNum);
                healthBar.transform.localScale = new Vector3(-healthBarScaleNum,healthBarScaleNum,healthBarScaleNum);
            }
        }

    }


    /// <summary>
    /// Lowers each sprite's alpha by alphaDecrement with a red tint; alphaTimer ends up holding the
    /// last sprite's alpha.
    /// </summary>
    void fadeOut() {
        foreach (SpriteRenderer spriterenderer in sprites) {
            float alpha = spriterenderer.color.a - alphaDecrement;
            alphaTimer = alpha;

            spriterenderer.color = new Color(1,0.2f,0.2f,alpha);
        }
             
    }

    void redOut(bool redBool) {
        if (!dead) {
            if(redBool) {
                foreach (SpriteRenderer spriterenderer in sprites) {
                    spriterenderer.color = new Color(1,0.2f,0.2f,1f);
                }
            } else {
                foreach (SpriteRenderer spriterenderer in sprites) {
                    spriterenderer.color = new Color(1,1,1,1f);
                }
            }
        }

    }

    /// <summary>
    /// Lowers health and restarts the red-tint timer; the death is detected on the next step.
    /// </summary>
    public void MoveBack(float damageAmount){
        health -= damageAmount;
        damageTimer = 0;
    }

    void OnCollisionEnter2D (Collision2D col) {
        
        // Each projectile hit costs 10 health, so ten hits kill a fresh zombie; it also resets the
        // projectile's thrown flag.
        if (col.gameObject == projectile) {
            projectile.GetComponent<ProjectileScript>().thrown = false;
            health -= 10f;
        }

        if (col.gameObject == player) {
            
            Vector3 heading = transform.position - col.gameObject.transform.position;
            heading.Normalize();

            // heading.x > 0 means the zombie is to the right of the player, so it is knocked
            // right; the knock is 3 sideways and 10 up.
            if(heading.x > 0){
               GetComponent<Rigidbody2D>().velocity = new Vector2 (3, 10);
            } else {
               GetComponent<Rigidbody2D>().velocity = new Vector2 (-3, 10);
            }
        }

        if (col.gameObject == melee) {

            Vector3 heading = transform.position - col.gameObject.transform.position;
            heading.Normalize();

            // Melee knocks harder sideways (5.7) with the same 10 upward, and deals no damage
            // here.
            if(heading.x > 0){
               GetComponent<Rigidbody2D>().velocity = new Vector2 (5.7f, 10);
            } else {
               GetComponent<Rigidbody2D>().velocity = new Vector2 (-5.7f, 10);
            }
        }
    }
}
