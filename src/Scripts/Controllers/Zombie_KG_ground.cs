/*
 * Runs one ground zombie. FixedUpdate walks it toward the player while the player is within 20
 * units horizontally, mirrors it to face the player, and steps the timed speed-boost and size
 * effects; the collision handlers deal damage, knock-back and item pickups. It starts as one
 * animated body whose limb rigidbodies are kinematic and whose limb colliders are off. Once health
 * reaches 0, setRigidbodyKinematic(false) hands the limbs to physics, unparents them and stops the
 * animator. killCounted lets the kill score, combo and ragdoll switch happen only once.
 */
using UnityEngine;

public class Zombie_KG_ground : MonoBehaviour {
	
	public GameObject particleSys, zombieAnim, zombieAudio;
	public GameObject head, body, armL, armR, boostShoeL, boostShoeR;
	public float walkingSpeed;
	
	float originalSpeed, boostSpeed;
	
	// SMALLER AND BIGGER STUFF
	float shrinkScaleVal = 0.45f;
	/// <summary>
	/// Together with shrinkScaleVal, these are the target scales for the shrink and grow pickups;
	/// scaleNum moves a tenth of the remaining gap toward them on each fixed step.
	/// </summary>
	float growScaleVal = 3;
	
	bool sizeChange, speedChange;
	int speedChangeFrames,  sizeChangeFrames;
	
	/// <summary>
	/// Starts at 100, so a single 100-point hit from MoveBack, KillLimbs or ExplodeLimbs kills a
	/// fresh zombie on the next FixedUpdate.
	/// </summary>
	float health = 100;
	float alphaDecrement = 0.01f;
	float damageTimer = 10f;
	float alphaTimer = 5f;
	float deadTime;
	
	GameObject player, projectile, melee;
	public bool dead, frozen;
	float walkingDirection;
	public float attackMoveBack;
	
	bool shrink, grow;
	float scaleNum, healthBarScaleNum;
	
	Component [] sprites;
	
	void Start(){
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

		scaleNum = transform.localScale.x;
		particleSys.SetActive(false);
		particleSys.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Particles";
		
		
		// Starting state: limb bodies are kinematic and limb colliders are off, while the root
		// body and collider carry the zombie.
		setRigidbodyKinematic(true);
		
		Physics2D.IgnoreLayerCollision(12, 14, true);
		
		RandomizeSprites();
		
		
		// RANDOMLY CHANGE DIRECTION
		if(Random.Range (0.0f, 1.0f) < .5f){
			transform.localScale = new Vector3(scaleNum, scaleNum, scaleNum);
		}else{
			transform.localScale = new Vector3(-scaleNum, scaleNum, scaleNum);
		}
		
		originalSpeed = walkingSpeed;
		boostSpeed = originalSpeed * 3;
		
		boostShoeR.SetActive(false);
		boostShoeL.SetActive(false);
		
		
	}
	
	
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
	
	public Sprite armR1;
	public Sprite armR2;
	public Sprite armR3;	
	
	public Sprite torso1;
	public Sprite torso2;
	public Sprite torso3;	
	
	Sprite[] armLSprites = new Sprite[4];
	Sprite[] armRSprites = new Sprite[4];
	
	Sprite[] legLSprites = new Sprite[2];
	Sprite[] legRSprites = new Sprite[2];
	
	Sprite[] torsoSprites =  new Sprite[4];
	
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so h is 0–16 for the 17 heads and
	/// b is 0–2; the torso and both arms share b.
	/// </summary>
	void RandomizeSprites(){
		
		int h = Mathf.FloorToInt(Random.Range(0, 17));
		int t = Mathf.FloorToInt(Random.Range(0, 3));
		int b = Mathf.FloorToInt(Random.Range(0, 3));
		
		Sprite[] heads = new Sprite[] {
			head1, 
			head2, 
			head3,
			head4, 
			head5, 
			head6, 
			head7, 
			head8, 
			head9, 
			head10, 
			head11, 
			head12, 
			head13, 
			head14, 
			head15, 
			head16, 
			head17
		};
		
		Sprite[] armLs =  new Sprite[] {
			armL1,
			armL2,
			armL3
		};
		
		Sprite[] armRs = new Sprite[] {
			armR1,
			armR2,
			armR3
		};
		
		Sprite[] torsos =  new Sprite[] {
			torso1,
			torso2,
			torso3
		};
		
		head.GetComponent<SpriteRenderer>().sprite = heads[h];
		body.GetComponent<SpriteRenderer>().sprite= torsos[b];
		
		armR.GetComponent<SpriteRenderer>().sprite = armLs[b];
		armL.GetComponent<SpriteRenderer>().sprite = armRs[b];

	}

	
	Rigidbody2D[] rigidbodies;
	Collider2D[] collider2d_cache;
	SpriteRenderer[] spriterenderers;
	playerHealth playerHealth_cache;
	ContainerMove playerContainerMove;
	Animator zombieAnim_cache;
	scoreInfoText scoreinfo_cache;
	zombie_audio_script zombie_audio_cache;
	PolygonCollider2D polygon2d_cache;
	
	/// <summary>
	/// GetComponentsInChildren includes the root itself, so both loops also set the root; the root
	/// line after each loop must stay after it so the root ends in the opposite state. With false,
	/// the limbs and particles move under the zombie's parent so they fall on their own, and all
	/// sprites are drawn at sorting order 1.
	/// </summary>
	void setRigidbodyKinematic(bool arg){
		
		foreach(Rigidbody2D rb in rigidbodies){
			rb.isKinematic = arg;
		}
		GetComponent<Rigidbody2D>().isKinematic = !arg;

		foreach (Collider2D c2d in collider2d_cache) {
			c2d.enabled = !arg;
		}
		GetComponent<Collider2D>().enabled = arg;

		if(arg == false){
			head.transform.parent = transform.parent;
			body.transform.parent = transform.parent;
			armL.transform.parent = transform.parent;
			armR.transform.parent = transform.parent;

			foreach (SpriteRenderer sr in spriterenderers) {
				sr.sortingOrder = 1;
			}
			
			particleSys.transform.parent = transform.parent;
		}
		
	}
	
	void FixedUpdate () {
		
		float distance = Vector3.Distance (player.transform.position, transform.position);
		
		float xDistance = player.transform.position.x - transform.position.x;

		float yDistance = player.transform.position.y - transform.position.y;

		// Gives ±1: with the player at x = 5 and the zombie at x = 8, -3 / 3 = -1, so each step
		// moves walkingSpeed to the left.
		walkingDirection = xDistance / Mathf.Abs (xDistance) * 1;
		
		damageTimer += .1f;
		
		
		// DIE
		if(health <= 0){
			dead = true;
			if(!killCounted){
				scoreinfo_cache.killScore ++;
				playerHealth_cache.killComboInc();
			}
		}
		
		if (dead && !killCounted) {
			zombie_audio_cache.zombieDeath();
			killCounted = true;
			
			if(particleSys.transform != null){
				particleSys.SetActive(true);
			}

			setRigidbodyKinematic (false);
			
			// No more animation
			zombieAnim_cache.enabled = false;
			polygon2d_cache.enabled = false;
		
		}
		
		
		// WALKING
		if(Mathf.Abs(xDistance) < 20 && !dead && !playerHealth_cache.dead){
			if(!frozen){
				transform.position = new Vector3(transform.position.x + (walkingSpeed * walkingDirection), transform.position.y, transform.position.z);
				transform.localEulerAngles = new Vector3(0f,0f,0f);
				zombieAnim_cache.SetBool("walking", true);
				zombieAudio.GetComponent<zombie_audio_script>().zombieVoice();
				
			}
			zombieAudio.SetActive(true);
		}

		// && binds tighter than ||, so this runs when the zombie is alive and out of range, or
		// whenever the player is dead.
		if(Mathf.Abs(xDistance) >= 20 && !dead || playerHealth_cache.dead){
			zombieAnim_cache.SetBool("walking", false);
			transform.eulerAngles = new Vector3(0f, 0f, 0f);
			zombieAudio.SetActive(false);
		}

		// TURNING AROUND
		if(!dead && Mathf.Abs(xDistance) < 20  && yDistance > -5 && !frozen){
			// -1 (player to the left) keeps a positive x scale and +1 mirrors it; scaleNum reaches
			// the transform only here, so size effects show only while this branch runs.
			if(walkingDirection < 1){
				transform.localScale = new Vector3(scaleNum, scaleNum, scaleNum);
			}else{
				transform.localScale = new Vector3(-scaleNum, scaleNum, scaleNum);
			}
		}
		
		
		
		// ALTERED STATES ALTERED STATES ERMAHGERD
		if(speedChangeFrames > 80 && speedChangeFrames <= 90){
			walkingSpeed += (originalSpeed - walkingSpeed)/5;
			

		}
		
		if(speedChangeFrames > 90){
			 walkingSpeed = originalSpeed;
			speedChange = false;
			
			if(boostShoeL != null && boostShoeR != null){
				boostShoeR.SetActive(false);
				boostShoeL.SetActive(false);
			}
		}
		
		if(speedChange){
			speedChangeFrames ++;
		}
		
		// SIZE LIMITS HERE	
		if(scaleNum > shrinkScaleVal && shrink){
			// Shrinking from 1 gives 1 - (1 - 0.45)/10 = 0.945 on the first step; growing gives 1
			// + (3 - 1)/10 = 1.2.
			scaleNum -= (scaleNum - shrinkScaleVal)/10;
		}
		if(scaleNum < growScaleVal && grow){
			scaleNum += (growScaleVal - scaleNum)/10;
		}
		
		// Scaling runs for about 50 steps, holds until step 145, eases back toward 1 over steps
		// 146–150, then snaps to 1.
		if(sizeChangeFrames > 50){
			shrink = false;
			grow = false;
		}
		
		if(sizeChangeFrames > 145 && sizeChangeFrames <= 150){
			scaleNum += (1 - scaleNum)/10;
			

		}
		
		if(sizeChangeFrames > 150){
			scaleNum = 1;
			sizeChange = false;
		}
		
		if(sizeChange){
			sizeChangeFrames ++;
		}	
		
		
		
		
	}
	
	bool killCounted;
	
	// FALLING
	void fadeOut(){

		// Setting killCounted here also stops FixedUpdate from counting the kill on scoreInfoText
		// and from switching to ragdoll.
		if(!killCounted){	
			
			killCounted = true;
			GameObject.FindGameObjectWithTag("Console").GetComponent<console>().killScore ++;
		}
		
	}
	
	void redOut(bool redBool){
		if(!dead){
			if(redBool){
				
				foreach(SpriteRenderer sr in sprites){
					sr.color = new Color(1, 0.2f, 0.2f, 1);
				}
				
			}else{
				
				foreach(SpriteRenderer sr in sprites){
					sr.color = new Color(1, 1, 1, 1);
				}
				
			}
			
		}
	}

	public void MoveBack(float damageAmount){
		redOut(true);
		health -= damageAmount;
		damageTimer = 0;
	}
	
	void OnCollisionStay2D(Collision2D col){
		
		
		// Chairs are pushed away at speed 5. Other obstacles nudge the zombie half a unit away
		// along x and set its velocity to 10 away from them, but only while its gravityScale is
		// above 0.
		if(col.gameObject.tag == "Obstacle"){
			
			Vector2 relativePosition = transform.position - col.gameObject.transform.position;
			relativePosition.Normalize();

			if(col.gameObject.name.Contains("chair")){
				 col.gameObject.GetComponent<Rigidbody2D>().velocity = -relativePosition * 5; 
			}else{
				if(GetComponent<Rigidbody2D>().gravityScale > 0){
					transform.position = new Vector2(transform.position.x + (.5f * relativePosition.x/(Mathf.Abs(relativePosition.x))), transform.position.y);
					gameObject.GetComponent<Rigidbody2D>().velocity = relativePosition * 10; 
				}
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){
		
		if(col.gameObject.tag == "Obstacle"){
			
			float xDistance = Mathf.Abs(player.transform.position.x - transform.position.x);
			
			
			Vector2 relativePosition = transform.position - col.gameObject.transform.position;
			relativePosition.Normalize();

			// The hit is lethal when either the relative speed or the obstacle's own speed exceeds
			// 10 and the player is within 20 units; otherwise it is only a bounce at speed 10.
			if(((col.relativeVelocity.magnitude > 10) && xDistance < 20) ||
			   (col.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > 10 && xDistance < 20)){
				
				KillLimbs(relativePosition.x, 10);
			
			}else{
				if(col.gameObject.name.Contains("chair")){
					 col.gameObject.GetComponent<Rigidbody2D>().velocity = -relativePosition * 10; 
				}else{
					gameObject.GetComponent<Rigidbody2D>().velocity = -relativePosition * 10; 
				}

			}

		}
		

		
		if(col.gameObject == player){
			if(playerHealth_cache.invincible || playerContainerMove.sizeChange){
				ExplodeLimbs(15f, 25f);
			}
			
		}
		
		if(col.gameObject.tag == "Melee"){
			
			Vector3 relativePosition = transform.position - col.gameObject.transform.position;
			relativePosition.Normalize();
			
			if(col.gameObject.name.Contains("flyingCoinPrefab")){
				
				KillLimbs(relativePosition.x, 10f);
				Destroy(col.gameObject);				

			}
			
			// pencil
			if(col.gameObject.name.Contains("pencil")){
				
				// Every pencil hit lowers pencilHealth, but it deals 100 damage only while
				// pencilHealth is still above 0.
				if(col.gameObject.GetComponent<hit_effect>().pencilHealth > 0){
					MoveBack(100);
				
				} 
				col.gameObject.GetComponent<hit_effect>().pencilHealth--;
			}
			
		}
		
		if(col.gameObject.tag == "itemDrop"){
			
			// Names are matched by substring and every branch is tested, so one name can trigger
			// several effects; the item is destroyed whether or not any branch matched.
			if(col.gameObject.name.Contains("speedItem")){
				walkingSpeed = boostSpeed;
				
				if(boostShoeL != null && boostShoeR != null){
					boostShoeR.SetActive(true);
					boostShoeL.SetActive(true);
				}
				speedChangeFrames = 0;
				speedChange = true;
				
			}
			
			if(col.gameObject.name.Contains("shrinkItem")){
				shrink = true;
				// Shrink and grow restart from scale 1, not from the scale read in Start.
				scaleNum = 1f;
				
				sizeChange = true;
				sizeChangeFrames = 0;
				
			}
			
			if(col.gameObject.name.Contains("growItem")){

				grow = true;
				scaleNum = 1f;
				
				sizeChange = true;
				sizeChangeFrames = 0;
				
			}
			
			if(col.gameObject.name.Contains("bombItem")){
				ExplodeLimbs(15f, 25f);
			}
			
			if(col.gameObject.name.Contains("gravity")){
				
				playerContainerMove.GravityModeActivate();
			}
			
			if(col.gameObject.name.Contains("disco")){
				playerContainerMove.DiscoModeActivate();
			}
			
			if(col.gameObject.name.Contains("crateItem")){
				
				StartCoroutine(playerContainerMove.DropCrateItems());
			}
			
			if(col.gameObject.name.Contains("freezeItem")){
				playerContainerMove.FreezeItemActivate();
			}
			
			if(col.gameObject.name.Contains("springItem")){
	
				playerContainerMove.SpringItemActivate(GetComponent<Rigidbody2D>(), walkingDirection * 5, 25);
			}
			
			
			Destroy(col.gameObject);
			
		}
		
		
	}
	
	/// <summary>
	/// Callers pass a normalised x direction, so limbs leave at up to 10 horizontally with a random
	/// vertical speed within ±vert.
	/// </summary>
	public void KillLimbs(float horiz, float vert){
		
		MoveBack(100f);
		
		foreach(Rigidbody2D rb in rigidbodies){
			rb.velocity = new Vector2(horiz * 10, Random.Range(-vert, vert));
		}
		
	}
	
	/// <summary>
	/// With gravity on, limbs fly up at vert with a random x within ±horiz. With gravity off, both
	/// speeds are random and divided by 2.5, so the usual 15 and 25 become ranges of ±6 and ±10.
	/// </summary>
	public void ExplodeLimbs(float horiz, float vert){
		
		MoveBack(100f);
		
		float slow = 2.5f;
		
		if(gameObject.GetComponent<Rigidbody2D>().gravityScale != 0){
			foreach(Rigidbody2D rb in rigidbodies){
				
				rb.velocity = new Vector2(Random.Range(-horiz, horiz), vert);
			}
		}else{
			foreach(Rigidbody2D rb in rigidbodies){
				
				rb.velocity = new Vector2(Random.Range(-horiz/slow, horiz/slow), Random.Range(-vert/slow, vert/slow));
			}
		}
	}
	
	/// <summary>
	/// frozen stops walking and turning in FixedUpdate, and nothing here undoes it; a dead zombie
	/// is left as it is.
	/// </summary>
	public void FreezeLimbs(){
		print ("ground freeze " +  sprites.Length);

		if(!dead){
		foreach(SpriteRenderer sr in sprites){
			sr.color = new Color(0, 0.8f, 1, 1);
		}
		GetComponentInChildren<Animator>().enabled = false;
		
		frozen = true;
		}
	}
	
	
			
	/// <summary>
	/// Same effect as picking up a speedItem: it restarts the 90-step boost.
	/// </summary>
	public void speedUpGround(){
		walkingSpeed = boostSpeed;
		
		if(boostShoeL != null && boostShoeR != null){
			boostShoeR.SetActive(true);
			boostShoeL.SetActive(true);
		}
		speedChangeFrames = 0;
		speedChange = true;
	}
	
}
