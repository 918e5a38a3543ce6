/*
 * Drives one upright zombie: it walks toward the player when within 20 units horizontally, reacts
 * to obstacles, weapons and power-up pickups through collision callbacks, and becomes a ragdoll
 * when its health reaches zero. Start caches components and randomizes the look. FixedUpdate reads
 * the shared state each physics step. The collision handlers and the public methods (MoveBack,
 * KillLimbs, ExplodeLimbs, FreezeLimbs, speedUpUpright) set that state: health, frozen, and the
 * speed and size flags with their frame counters. They also push rigidbodies and destroy picked-up
 * objects. Death is detected only in FixedUpdate, so damage dealt by a collision takes effect on
 * the next physics step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class zombie_KG_upright : MonoBehaviour {

    /// <summary>
    /// Death particle effect: hidden in Start, shown once the zombie dies, and reparented along
    /// with the limbs when the ragdoll starts.
    /// </summary>
    public GameObject particleSys;
    // zombie walk and eating animation
    public GameObject zombieAnim;
    /// <summary>
    /// Object holding the zombie_audio_script and its AudioSource; it is switched on while the
    /// zombie is near a living player and off when far away or once the player is dead.
    /// </summary>
    public GameObject zombieAudio;

    /// <summary>
    /// Limb objects; when the zombie dies, setRigidbodyKinematic moves them to this object's parent
    /// so they no longer follow the root transform.
    /// </summary>
    public GameObject head;
    public GameObject body;
    public GameObject armL;
    public GameObject armR;
    public GameObject legL;
    public GameObject legR;
    /// <summary>
    /// Shown only while a speed boost is active.
    /// </summary>
    public GameObject boostShoeL;
    public GameObject boostShoeR;

    /// <summary>
    /// Distance moved per FixedUpdate, not per second; Start copies it into originalSpeed and
    /// triples it for boosts.
    /// </summary>
    public float walkingSpeed;
    /// <summary>
    /// KillLimbs and ExplodeLimbs each subtract 100, so either one drops a fresh zombie to zero.
    /// </summary>
    private float health = 100;
    private float originalSpeed;
    private float boostSpeed;
    private bool sizeChange;
    private bool speedChange;
    private float alphaDecrement = .01f;
    /// <summary>
    /// Physics steps since the last speed boost; counted only while speedChange is set, and reset
    /// only by a new boost.
    /// </summary>
    private int speedChangeFrames;
    private int sizeChangeFrames;
    private bool shrink;
    private bool grow;
    /// <summary>
    /// Targets that shrink and grow ease scaleNum toward.
    /// </summary>
    private float shrinkScaleVal = .45f;
    private float growScaleVal = 3;

    /// <summary>
    /// Set by FreezeLimbs and never cleared in this class; while it is set, the zombie neither
    /// walks nor turns.
    /// </summary>
    public bool frozen;

    private float damageTimer = 10;
    private float alphaTimer = 10;
    private float deadTime;
    private GameObject player;
    private GameObject projectile;
    private GameObject melee;
    public bool dead;

    private float walkingDirection;

    // move backward when attacked

    public float attackMoveBack;
    /// <summary>
    /// Current scale magnitude; its sign is applied separately so the zombie faces the player.
    /// </summary>
    private float scaleNum;
    private float healthBarScaleNum;
    private Component[] sprites;
    /// <summary>
    /// Guards the one-time kill scoring and death effects.
    /// </summary>
    private bool killCounted;

    public Sprite head1;
    public Sprite head2;
    public Sprite head3;
    public Sprite head4;
    public Sprite head5;
    public Sprite head6;
    public Sprite head7;
    public Sprite head8;
    public Sprite head9;
    public Sprite head10;
    public Sprite head11;
    public Sprite head12;
    public Sprite head13;
    public Sprite head14;
    public Sprite head15;
    public Sprite head16;
    public Sprite head17;

    public Sprite armL1;
    public Sprite armL2;
    public Sprite armL3;
    public Sprite armL4;

    public Sprite armR1;
    public Sprite armR2;
    public Sprite armR3;
    public Sprite armR4;

    public Sprite legL1;
    public Sprite legL2;

    public Sprite legR1;
    public Sprite legR2;

    public Sprite torso1;
    public Sprite torso2;
    public Sprite torso3;
    public Sprite torso4;

    private Sprite[] armLSprites = new Sprite[4];
    private Sprite[] armRSprites = new Sprite[4];
    private Sprite[] legLSprites = new Sprite[2];
    private Sprite[] legRSprites = new Sprite[2];
    private Sprite[] torsoSprites = new Sprite[4];

    /// <summary>
    /// Every Rigidbody2D on this object and its children, the root's own included; used to toggle
    /// the ragdoll and to fling limbs.
    /// </summary>
    private Rigidbody2D[] rigidbodies;
    private Collider2D[] collider2d_cache;
    private SpriteRenderer[] spriterenderers;
    private playerHealth playerHealth_cache;
    private ContainerMove playerContainerMove;
    private Animator zombieAnim_cache;
    private scoreInfoText scoreinfo_cache;
    private zombie_audio_script zombie_audio_cache;
    private PolygonCollider2D polygon2d_cache;

    // Use this for initialization
    void Start () {
        // Each tag lookup returns a single object; without a Player-tagged object the GetComponent
        // calls below throw.
        player = GameObject.FindGameObjectWithTag("Player");
        projectile = GameObject.FindGameObjectWithTag("Projectile");
        melee = GameObject.FindGameObjectWithTag("Melee");
        rigidbodies = GetComponentsInChildren<Rigidbody2D>();
        collider2d_cache = GetComponentsInChildren<Collider2D>();
        spriterenderers = GetComponentsInChildren<SpriteRenderer>();
        playerHealth_cache = player.GetComponent<playerHealth>();
        playerContainerMove = player.GetComponent<ContainerMove>();
        zombieAnim_cache = zombieAnim.GetComponent<Animator>();
        scoreinfo_cache = GameObject.FindGameObjectWithTag("Console").GetComponent<scoreInfoText>();
        sprites = GetComponentsInChildren<SpriteRenderer>();
        zombie_audio_cache = zombieAudio.GetComponent<zombie_audio_script>();
        polygon2d_cache = GetComponent<PolygonCollider2D>();

        dead = false;
        // The prefab's starting x scale becomes the base size for facing flips and size power-ups.
        scaleNum = transform.localScale.x;

        particleSys.SetActive(false);
        particleSys.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Particles";

        // Starts in the animated state: limbs kinematic, with the root rigidbody and collider
        // handling physics.
        setRigidbodyKinematic(true);

        Physics2D.IgnoreLayerCollision(12, 14, true);

        sprites = GetComponentsInChildren<SpriteRenderer>();

        RandomizeSprites();

        // Random initial facing; FixedUpdate overrides it once the player is in range.
        if (Random.Range(0f,1f) < 0.5f) {
            transform.localScale = new Vector3(scaleNum, scaleNum, scaleNum);
        } else {
            transform.localScale = new Vector3(-scaleNum, scaleNum, scaleNum);
        }

        originalSpeed = walkingSpeed;
        // A boost is three times the starting speed, e.g. 0.05 becomes 0.15 per step.
        boostSpeed = originalSpeed * 3;

        boostShoeR.SetActive(false);
        boostShoeL.SetActive(false);

    }

    /// <summary>
    /// Picks one head out of 17 and one torso index that also selects both arms and the legs, so
    /// those parts stay matched. The int overload of Random.Range excludes its max, giving 0..16
    /// for heads and 0..3 for the torso.
    /// </summary>
    void RandomizeSprites() {

        int i_head = Mathf.FloorToInt(Random.Range(0, 17));
        int i_armS = Mathf.FloorToInt(Random.Range(0, 4)); 
        int i_legS = Mathf.FloorToInt(Random.Range(0, 2)); 
        int i_torsoS = Mathf.FloorToInt(Random.Range(0, 4)); 

        Sprite[] new_heads = { head1, head2, head3, head4, head5, head6, head7, head8, head9, head10, head11, head12, head13, head14, head15, head16, head17 };
        Sprite[] new_armLSs = { armL1, armL2, armL3, armL4 };
        Sprite[] new_armRSs = { armR1, armR2, armR3, armR4 };
        Sprite[] new_legLSs = { legL1, legL2};
        Sprite[] new_legRSs = { legR1, legR2 };
        Sprite[] new_torsoSs = { torso1, torso2, torso3, torso4 };

        head.GetComponent<SpriteRenderer>().sprite = new_heads[i_head];
        body.GetComponent<SpriteRenderer>().sprite = new_torsoSs[i_torsoS];
        armR.GetComponent<SpriteRenderer>().sprite = new_armLSs[i_torsoS];
        armL.GetComponent<SpriteRenderer>().sprite = new_armRSs[i_torsoS];
        // Integer division maps torso 0 or 1 to leg index 1, and torso 2 or 3 to leg index 0.
        legL.GetComponent<SpriteRenderer>().sprite = new_legLSs[1-Mathf.FloorToInt(i_torsoS/2)];
        legR.GetComponent<SpriteRenderer>().sprite = new_legRSs[1-Mathf.FloorToInt(i_torsoS/2)];

    }

    /// <summary>
    /// True sets the animated pose: child bodies kinematic and child colliders off, with the root
    /// body dynamic and its first Collider2D on. False inverts every setting to make a ragdoll. The
    /// root's own Rigidbody2D and colliders are in the cached arrays too, so the single root
    /// assignments after each loop override the loop for them.
    /// </summary>
    private void setRigidbodyKinematic(bool arg) {
        foreach (Rigidbody2D rb2d in rigidbodies) {
            rb2d.isKinematic = arg;
        }

        GetComponent<Rigidbody2D>().isKinematic = !arg;
        foreach (Collider2D collider2d in collider2d_cache) {
            collider2d.enabled = !arg;
        }

        GetComponent<Collider2D>().enabled = arg;

        // Objects not named exactly Zombie also toggle the head's rigidbody and CircleCollider2D
        // directly.
        if(gameObject.name != "Zombie") {
            head.GetComponent<Rigidbody2D>().isKinematic = arg;
            head.GetComponent<CircleCollider2D>().enabled = !arg;
        }

        // On death the limbs and particles move to this object's parent, so the pieces fall apart
        // from the root, and all renderers share sorting order 1.
        if(!arg) {

            head.transform.parent = transform.parent;
            body.transform.parent = transform.parent;
            armL.transform.parent = transform.parent;
            armR.transform.parent = transform.parent;
            legL.transform.parent = transform.parent;
            legR.transform.parent = transform.parent;

            foreach (SpriteRenderer spriterenderer in spriterenderers) {
                spriterenderer.sortingOrder = 1;    
            }
            particleSys.transform.parent = transform.parent;
        }
    }


    /// <summary>
    /// Per-step order: death check, walking or stopping, facing, speed-boost timing, then
    /// size-change timing.
    /// </summary>
    void FixedUpdate () {

        float playerDistance = Vector3.Distance(player.transform.position, transform.position);
        float x_displacement = player.transform.position.x - transform.position.x;
        float y_displacement = player.transform.position.y - transform.position.y;
        // Sign of the horizontal offset: -1 when the player is to the left, 1 when to the right.
        // When both share the same x this is 0/0, which gives NaN; the walking code catches that
        // case.
        walkingDirection = (x_displacement/Mathf.Abs(x_displacement))*1;

        // Health is checked only here, so collision damage kills on the next step. If dead is set
        // from outside while health is positive, the death effects still run but no kill is
        // scored.
        if(health <= 0){
            dead = true;
            // killCounted is still false on the dying step and is set by the next block, so score
            // and combo rise exactly once.
            if(!killCounted) {
                scoreinfo_cache.killScore++;
                playerHealth_cache.killComboInc();
            }
        }

        // Runs once: plays the death sound, shows particles, switches to ragdoll and turns off the
        // animator and the root's box and polygon colliders.
        if (dead && !killCounted) {
            

            zombie_audio_cache.zombieDeath();

            killCounted = true;

            if (particleSys.transform != null) {
                particleSys.SetActive(true);
            }

            setRigidbodyKinematic(false);

            zombieAnim_cache.enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<PolygonCollider2D>().enabled = false;

        }

        // The active range is under 20 units horizontally; vertical distance does not matter for
        // walking.
        if(Mathf.Abs(x_displacement) < 20 && !dead && !playerHealth_cache.dead){

            // CHECK FOR NOT A NUMBER
            if (!frozen) {

                // A NaN direction makes the sum NaN; falling back to 1 walks right instead of
                // writing NaN into the position.
                if (float.IsNaN(transform.position.x + walkingSpeed * walkingDirection)) {
                    walkingDirection = 1;
                }

                // Moves the transform directly each physics step, so speed does not depend on
                // frame rate and the root rigidbody is not used for walking.
                transform.position = new Vector3(transform.position.x + walkingSpeed * walkingDirection, transform.position.y, transform.position.z);
                transform.localEulerAngles = new Vector3(0,0,0);
                
                zombieAnim_cache.SetBool("walking",true);
                // zombieVoice starts a clip only when none is playing, so calling it every step
                // gives back-to-back groans rather than restarts.
                zombie_audio_cache.zombieVoice();
            
            }

            // The audio object stays active even while frozen.
            zombieAudio.SetActive(true);

        }


        // Read as (far and alive) or (player dead); stops the walk animation and silences the
        // audio.
        if (Mathf.Abs(x_displacement) >= 20 && !dead || playerHealth_cache.dead){
            zombieAnim_cache.SetBool("walking", false);
            transform.eulerAngles = new Vector3(0,0,0);

            zombieAudio.SetActive(false);
        }

        if(!dead){
            // Faces the player only when close, not frozen, and the player is no more than 5 units
            // below. Direction -1 (player to the left) keeps a positive x scale, and 1 mirrors it.
            // This is also where a shrunk or grown scaleNum becomes visible.
            if(walkingDirection < 1 && !dead && Mathf.Abs(x_displacement) < 20 && y_displacement > -5 && !frozen){
                transform.localScale = new Vector3(scaleNum,scaleNum,scaleNum);
            } else if (!dead && Mathf.Abs(x_displacement) < 20 && y_displacement > -5 && !frozen) {
                transform.localScale = new Vector3(-scaleNum,scaleNum,scaleNum);

            }
        }

        // Steps 81 to 90 close a fifth of the gap to the original speed each step, e.g. original
        // 0.1 and boost 0.3 give 0.26, then 0.228.
        if( speedChangeFrames > 80 && speedChangeFrames <= 90) {

            walkingSpeed += (originalSpeed-walkingSpeed)/5;

        }

        // The counter is not reset here, so after a boost ends this branch reapplies the original
        // speed and hides the shoes every step until the next boost.
        if ( speedChangeFrames > 90) {
            walkingSpeed = originalSpeed;
            speedChange = false; 

            if(boostShoeL != null && boostShoeR != null) {
                boostShoeR.SetActive(false);
                boostShoeL.SetActive(false);
            }
        }

        if (speedChange) {
            speedChangeFrames++;    
        }

        // During the first 50 steps of a size change, scaleNum closes a tenth of the gap to its
        // target each step, e.g. 1 shrinks to 0.945, then about 0.896.
        if(scaleNum > shrinkScaleVal && shrink) {
            scaleNum -= (scaleNum-shrinkScaleVal)/10;
        }

        if(scaleNum < growScaleVal && grow) {
            scaleNum += (growScaleVal-scaleNum)/10;
        }

        if(sizeChangeFrames > 50) {
            shrink = false;
            grow = false;
        }
        
        // Steps 146 to 150 ease scaleNum a tenth of the way back toward 1 and apply it with the
        // current facing.
        if( sizeChangeFrames > 145 && sizeChangeFrames <= 150) {

            scaleNum += (1-scaleNum)/10;
            print(scaleNum);

            if (walkingDirection < 1) {
                transform.localScale = new Vector3(scaleNum,scaleNum,scaleNum);
            } else {
                transform.localScale = new Vector3(-scaleNum,scaleNum,scaleNum);

            }

        }

        // Snaps to scale 1, not to the size read in Start. The counter keeps its value, so this
        // reapplies scale 1 every step, dead or alive, until another size pickup.
        if ( sizeChangeFrames > 150) {
            scaleNum = 1;
            sizeChange = false;

            if (walkingDirection < 1) {
                transform.localScale = new Vector3(scaleNum,scaleNum,scaleNum);
            } else {
                transform.localScale = new Vector3(-scaleNum,scaleNum,scaleNum);

            }

        }

        if (sizeChange) {
            sizeChangeFrames++;    
        }


    }


    /// <summary>
    /// Counts the kill once if not yet counted; unlike the death path in FixedUpdate, it does not
    /// touch the combo.
    /// </summary>
    void fadeOut() {
        if(!killCounted){
            killCounted = true;
            scoreinfo_cache.killScore++;
        }

    }

    /// <summary>
    /// Tints all sprites red (true) or restores white (false); once dead, the colors are left as
    /// they are.
    /// </summary>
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
    /// Applies damage and the red tint; the death itself is detected on the next FixedUpdate.
    /// </summary>
    public void MoveBack(float damageAmount){
        redOut(true);
        health -= damageAmount;
        damageTimer = 0;
    }

    /// <summary>
    /// While touching an Obstacle, chairs are pushed away from the zombie at 5 units/s. Other
    /// obstacles push a zombie that has positive gravity 0.5 units away horizontally and set its
    /// velocity to 10 along the obstacle-to-zombie direction.
    /// </summary>
    void OnCollisionStay2D(Collision2D col) {
        if (col.gameObject.tag == "Obstacle") {

            Vector2 normColDiff = transform.position - col.gameObject.transform.position;
            normColDiff.Normalize();

            if(col.gameObject.name.Contains("chair")) {
                col.gameObject.GetComponent<Rigidbody2D>().velocity = -normColDiff * 5;
            } else {
                if (GetComponent<Rigidbody2D>().gravityScale > 0) {
                    transform.position = new Vector2(transform.position.x + 0.5f * (normColDiff.x/Mathf.Abs(normColDiff.x)), transform.position.y);

                    gameObject.GetComponent<Rigidbody2D>().velocity = normColDiff * 10;
                }

            }
            

        } 
    }

    void OnCollisionEnter2D (Collision2D col) {
            
        if(col.gameObject.tag == "Obstacle") {

            float playerDistance = Mathf.Abs(player.transform.position.x - transform.position.x);
            Vector2 normColDiff = transform.position - col.gameObject.transform.position;
            normColDiff.Normalize();

            // A fast hit (relative speed, or the obstacle's own speed, above 10) within 20 units
            // of the player kills the zombie and flings the limbs. The obstacle needs a
            // Rigidbody2D whenever the first test fails.
            if ((col.relativeVelocity.magnitude > 10f && playerDistance < 20) || (col.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > 10f && playerDistance < 20)) {
                
                KillLimbs(normColDiff.x, 10f);

            } else if (col.gameObject.name.Contains("chair")) {
                // Slower chairs are only pushed away, at 10 units/s.
                col.gameObject.GetComponent<Rigidbody2D>().velocity = -normColDiff * 10;
            }
        }

        // Touching an invincible or size-changed player explodes the zombie.
        if (col.gameObject == player) {
            if(playerHealth_cache.invincible || playerContainerMove.sizeChange) {
                ExplodeLimbs(15f, 25f);
            }
        }

        if (col.gameObject.tag == "Melee") {
            Vector3 normColDiff = transform.position - col.gameObject.transform.position;
            normColDiff.Normalize();

            // A flying coin kills on contact and is destroyed.
            if(col.gameObject.name.Contains("flyingCoinPrefab")) {
                KillLimbs(normColDiff.x, 10f);
                Destroy(col.gameObject);
            }

            if(col.gameObject.name.Contains("pencil")) {
                // Each pencil hit deals 100 damage while the pencil's pencilHealth is positive;
                // the counter drops on every hit, even after reaching zero.
                if(col.gameObject.GetComponent<hit_effect>().pencilHealth > 0) {
                    MoveBack(100);
                    
                }

                col.gameObject.GetComponent<hit_effect>().pencilHealth--;
            }
        }

        // Power Ups:

        if(col.gameObject.tag == "itemDrop") {

            // Effects are chosen by name substring, so one item can trigger several of them;
            // whatever matched, the item is destroyed at the end.
            if(col.gameObject.name.Contains("speedItem")) {
                walkingSpeed = boostSpeed;
                
                if(boostShoeL != null && boostShoeR != null) {
                    boostShoeR.SetActive(true);
                    boostShoeL.SetActive(true);
                }
             
                speedChangeFrames = 0;
                speedChange = true;  
            }

            // Shrink and grow can both be set if both kinds of item are picked up within 50 steps;
            // each pickup restarts the size counter.
            if(col.gameObject.name.Contains("shrinkItem")) {
                shrink = true;
                sizeChange = true;
                
                sizeChangeFrames = 0;

            }

            if(col.gameObject.name.Contains("growItem")) {
                grow = true;
                sizeChange = true;

                sizeChangeFrames = 0;

            }

            if(col.gameObject.name.Contains("bombItem")) {
                ExplodeLimbs(15, 25);

            }

            // These pickups trigger modes on the player's ContainerMove instead of acting only on
            // this zombie.
            if(col.gameObject.name.Contains("disco")) {
                playerContainerMove.DiscoModeActivate();
            }

            if(col.gameObject.name.Contains("gravity")) {
                playerContainerMove.GravityModeActivate();
            }

            if(col.gameObject.name.Contains("crateItem")) {
                StartCoroutine(playerContainerMove.DropCrateItems());
            }

            if(col.gameObject.name.Contains("freezeItem")) {
                playerContainerMove.FreezeItemActivate();
            }

            if (col.gameObject.name.Contains("springItem")) {
                // Passes this zombie's own Rigidbody2D, a horizontal value of ±5 signed toward the
                // player, and 25.
                playerContainerMove.SpringItemActivate(GetComponent<Rigidbody2D>(), walkingDirection*5, 25f);
            }


            Destroy (col.gameObject);
        }
    }

    /// <summary>
    /// Deals 100 damage, then sets every body's velocity. The horizontal part is horiz×10; callers
    /// pass a normalized x, so it is at most 10. The vertical part is random within ±vert. The
    /// switch to ragdoll happens on the next FixedUpdate.
    /// </summary>
    public void KillLimbs(float horiz, float vert) {
        MoveBack(100);

        foreach (Rigidbody2D rigidbody in rigidbodies) {
            rigidbody.velocity = new Vector2(horiz*10, Random.Range(-vert, vert));
        }
    }

    /// <summary>
    /// Deals 100 damage and scatters every body. When the root has gravity, the horizontal speed is
    /// random within ±horiz and the vertical is a fixed upward vert. With zero gravity both axes
    /// are random and divided by 2.5, e.g. 15 and 25 give ±6 and ±10.
    /// </summary>
    public void ExplodeLimbs(float horiz, float vert) {
        MoveBack(100);
        float denominator = 2.5f;

        if(gameObject.GetComponent<Rigidbody2D>().gravityScale != 0) {
            
            foreach (Rigidbody2D rigidbody in rigidbodies) {
                rigidbody.velocity = new Vector2(Random.Range(-horiz, horiz), vert);
            }
        
        } else {
            foreach (Rigidbody2D rigidbody in rigidbodies) {
                rigidbody.velocity = new Vector2(Random.Range(-horiz/denominator, horiz/denominator), Random.Range(-vert/denominator, vert/denominator));
            }

        }
    }

    /// <summary>
    /// Affects only a living zombie: tints the sprites blue-cyan, stops the first Animator found in
    /// its children and sets frozen, which stops walking and turning in FixedUpdate.
    /// </summary>
    public void FreezeLimbs() {
        if (!dead) {
            foreach (SpriteRenderer spriterenderer in sprites) {
                spriterenderer.color = new Color(0,0.8f,1,1f);
            }

            GetComponentInChildren<Animator>().enabled = false;
            frozen = true;
        }
    }

    /// <summary>
    /// Same boost as picking up a speed item: triple speed, shoes shown and counter restarted, so
    /// the usual ease back after step 80 applies.
    /// </summary>
    public void speedUpUpright() {
        
        walkingSpeed = boostSpeed;
        
        if(boostShoeL != null && boostShoeR != null) {
            boostShoeR.SetActive(true);
            boostShoeL.SetActive(true);
        }

        speedChangeFrames = 0;
        speedChange = true;  
    }


}
