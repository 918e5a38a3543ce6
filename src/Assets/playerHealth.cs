/*
 * Tracks the player's health, kill combo and invincibility, draws them on a bar, and breaks the
 * player into loose pieces on death. A hit through healthDamage marks the player infected and
 * swaps in sick sprites. Update then drains health each frame while infected, refills it to 100
 * while not, and sets dead at zero, after which killPlayer runs once. The bar's width shows
 * killCombo out of 100. Having powerup coins makes the player invincible for as long as
 * powerupCoinNum stays above zero.
 */
using UnityEngine;
public class playerHealth : MonoBehaviour {

		public float health = 100;
		private float healthDecrementAmount = .1f;
		/// <summary>
		/// The combo meter runs from 0 to 100. Ten kills from zero reach 100 and set
		/// killComboReached, since 90 after nine kills is not above 90.
		/// </summary>
		public float killCombo;
		public bool killComboReached;
		public bool killComboCooloff;
		/// <summary>
		/// Counts frames since killComboCooloff was set.
		/// </summary>
		private float killComboCooloffCounter;

		public GameObject health_red;
		public GameObject health_bg;
		public bool dead;
		public GameObject head;
		public GameObject armL;
		public GameObject armR;
		public GameObject legL;
		public GameObject legR;
		public GameObject pencil;
		public GameObject bloodParticles;
		public Sprite sickHead;
		public Sprite sickLeftArm;
		public Sprite sickRightArm;
		/// <summary>
		/// The original sprites are cached in Start so setSickSprites(false) can restore them;
		/// Start must run before that call.
		/// </summary>
		private Sprite headSprite;
		private Sprite leftArmSprite;
		private Sprite rightArmSprite;
		private bool damaged;
		public bool infected;
		private int infectedFrameNumber;
		private float damagedTime;
		public GameObject playerMouth_audio;
		private bool deadOnce;
		private AudioSource audiosource_cache;
		public int currentFloor;
		public bool invincible;
		/// <summary>
		/// Invincibility and the looped audio depend only on whether this is above zero.
		/// </summary>
		public int powerupCoinNum;
		/// <summary>
		/// Counts frames since start; healthDamage ignores hits until it passes 30.
		/// </summary>
		private float recoverTimer;
		private ContainerMove containerMove_cache;
		// Use this for initialization
		void Start () {
				health_red.SetActive(true);
				health_bg.SetActive(true);
				headSprite = head.GetComponent<SpriteRenderer>().sprite;
				rightArmSprite = armR.GetComponent<SpriteRenderer>().sprite;
				leftArmSprite = armL.GetComponent<SpriteRenderer>().sprite;
				bloodParticles.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Particles";
				audiosource_cache = GetComponent<AudioSource>();
				containerMove_cache = GetComponent<ContainerMove>();
				print (armR.GetComponent<SpriteRenderer>().sprite);
        }

		// Update is called once per frame
		void Update () {
		
		// The bar width is killCombo/100, so 50 gives half width. killComboDec runs after this
		// line, so its full-width override for invincibility wins.
		health_red.transform.localScale = new Vector3((1 * killCombo)/100,health_red.transform.localScale.y,health_red.transform.localScale.z);
		killComboDec();
			if (powerupCoinNum > 0) {
					invincible = true;
					if (audiosource_cache.isPlaying == false) {
							audiosource_cache.loop = true;
							audiosource_cache.Play ();
					}
			} else {
					invincible = false;
					if (audiosource_cache.isPlaying == true) {
							audiosource_cache.loop = false;
							audiosource_cache.Stop ();
					}	
					// With no coins left, one object tagged PowerupCoin is destroyed per Update.
					Destroy (GameObject.FindGameObjectWithTag ("PowerupCoin"));
			}

				// Nothing in this class clears dead once it is set.
				if (health <= 0) {
						dead = true;
						health_red.SetActive(false);
						health_bg.SetActive(false);
				}
				if (infected) {
						bloodParticles.SetActive (true);
						healthDecrementAmount = health / 400;
						healthDecrementAmount = 50;
						if (healthDecrementAmount < .05f) {
								healthDecrementAmount = .05f;
						}
						health -= healthDecrementAmount;
				}
		// Health only falls while infected. Once recover clears the infection, the next Update
		// restores health to 100.
		if (infected == false  && dead == false) {
			health = 100;
		}
				// deadOnce makes killPlayer run only once, even though dead stays true.
				if (dead == true && deadOnce == false) {
						killPlayer ();
						deadOnce = true;
				}
		recoverTimer++;
		}
	void setMaterialColor(Color color){
		
		}
	/// <summary>
	/// The sick branch also tints the bar green; the other branch leaves the color, which recover
	/// resets to red.
	/// </summary>
	void setSickSprites(bool sick){
		if (sick) {
			head.GetComponent<SpriteRenderer>().sprite = sickHead;
			armL.GetComponent<SpriteRenderer>().sprite = sickRightArm;
			armR.GetComponent<SpriteRenderer>().sprite = sickLeftArm;
			health_red.GetComponent<UnityEngine.UI.Image>().color = new Color(.333f, 1f, .444f,1f);
		} else  {
			head.GetComponent<SpriteRenderer>().sprite = headSprite;
			armL.GetComponent<SpriteRenderer>().sprite = leftArmSprite;
			armR.GetComponent<SpriteRenderer>().sprite = rightArmSprite;
		}
	}
	public void recover(){
		health_red.GetComponent<UnityEngine.UI.Image>().color = new Color(1f,0f,0f,1f);
		infected = false;
		setSickSprites(false);
	}
	/// <summary>
	/// A hit doesn't subtract health here. It starts infection, and Update drains health while the
	/// infection lasts. Invincibility blocks the hit entirely.
	/// </summary>
	public void healthDamage(int damageAmount){
		if (recoverTimer > 30 && health > 0 ) { // ignore hit during the first frames or if player is already dead
				if(!invincible){
				damaged = true;
				infected = true;
				this.playerMouth_audio.GetComponent<playerMouth_audio> ().hurt ();
				setSickSprites (true);
				}
		} 
	}
	void OnCollisionStay2D(Collision2D col){
		if(col.gameObject.name.Contains("fog")){
			print ("fogged");
			healthDamage(100);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Enemy") {
			// This is the vector from the enemy to the player, and its x sign picks the knockback
			// side. A player to the enemy's right gets velocity (5, 10).
			Vector3 difference = transform.position - col.gameObject.transform.position;	
			difference.Normalize ();	
			float pushForce = 5;
			float upForce = 10;
			if (difference.x > 0) {

				GetComponent<Rigidbody2D> ().velocity = new Vector2 (pushForce, upForce);
			
			} else {
			
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (-pushForce, upForce);
			}

			if (col.gameObject.name.Contains ("Zombie") || col.gameObject.name.Contains("Bat")) {
					// A coin absorbs the hit: a random PowerupCoin object is destroyed and the
					// count drops by one. If sizeChange is true, both branches are skipped.
					if(powerupCoinNum > 0 && containerMove_cache.sizeChange == false){
						GameObject[] allCoins = GameObject.FindGameObjectsWithTag("PowerupCoin");
						int coinIndex = Mathf.FloorToInt(UnityEngine.Random.Range(0, allCoins.Length));
						Destroy(allCoins[coinIndex]);
						powerupCoinNum--;
					} else if(containerMove_cache.sizeChange == false){
					// && binds tighter than ||, so this reads as an unfrozen ground zombie or an
					// unfrozen upright zombie.
					if (col.gameObject.name.Contains ("ground") && col.gameObject.GetComponent<Zombie_KG_ground>().frozen == false ||
						col.gameObject.name.Contains ("upright") && col.gameObject.GetComponent<zombie_KG_upright>().frozen == false) 
						{
						Rigidbody2D [] body = GetComponentsInChildren<Rigidbody2D> ();
						float randomForceRight = 20;
						foreach (Rigidbody2D rb in body) {
							// Each child body is flung away from the enemy: x is ±10 depending on
							// the side of contact, and y is random between 0 and 20.
							rb.velocity = new Vector2(difference.x/Mathf.Abs(difference.x)*10, UnityEngine.Random.Range(0,randomForceRight));
						}
						healthDamage (100);
					} 
				} 
			}
			// These checks sit inside the Enemy-tag branch, so they only apply to enemy-tagged
			// objects.
			if (col.gameObject.name.Contains ("fog")) {
					print ("fogged");
					invincible = false;
					healthDamage (100);
			
			}
			if (col.gameObject.name == "Enemy_Book" && col.gameObject.GetComponent<Enemy_Health_Hit>().dead == false) {
				healthDamage(10);
			}
			if (col.gameObject.name == "SilverFish"){
				healthDamage(20);
				// After dealing its damage, the silverfish is taken out of play: it is marked
				// dead, its collider is turned off and its gravity is removed.
				col.gameObject.GetComponent<silverFish>().dead = true;
				col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;;
			}
		} 
		
	
	}
	public void killComboDec(){
		if (killCombo < 0) {
						killCombo = 0;
				}
		if (!killComboReached && !invincible) {
			health_red.GetComponent<UnityEngine.UI.Image> ().color = new Color ( 1f, 0f, 0f, 1f);
			}
		// Above 90, the combo snaps to 100 and the bar turns green. It stays reached until other
		// code clears killComboReached.
		if (killCombo > 90) {
						killComboReached = true;
			killCombo = 100;
			health_red.GetComponent<UnityEngine.UI.Image>().color = new Color(0f,1f,0f,1f);
		}
		if (killComboCooloff) {
						killComboCooloffCounter++;
						// The cool-off lasts about 60 frames after killComboCooloff is set, and
						// killComboInc adds nothing during it.
						if (killComboCooloffCounter > 60) {
								killComboCooloff = false;
								killComboCooloffCounter = 0;
						}
				}
		if (invincible) {
			health_red.transform.localScale = new Vector3(1f, health_red.transform.localScale.y,health_red.transform.localScale.z);
			health_red.GetComponent<UnityEngine.UI.Image>().color = new Color(0f,1f,0f,1f);
		}
	}
	public void killComboInc(){
		if (!killComboCooloff && !invincible) {
						killCombo += 10;
				}
	}
	void killPlayer(){
		infected = false;
		GetComponentInChildren<Animator> ().enabled = false;
		GetComponent<ContainerMove>().enabled = false;
		GetComponentInChildren<CharacterMove>().enabled = false;
		setMaterialColor (Color.red);
		// Every child collider is switched on except the one on "pencil", so the pieces collide as
		// they fall.
		foreach (Collider2D col in gameObject.GetComponentsInChildren<Collider2D> ()) { 
			col.enabled = true;
			if(col.gameObject.name == "pencil"){
				col.enabled = false;
			}
			} 
		foreach (Rigidbody2D rab in gameObject.GetComponentsInChildren<Rigidbody2D> ()){
			rab.isKinematic = false;
				}

		// Detaching lets the non-kinematic child bodies fall as separate pieces. The root's own
		// collider is then disabled and its body made kinematic.
		transform.DetachChildren ();
		GetComponent<BoxCollider2D>().enabled = false;
		GetComponent<Rigidbody2D>().isKinematic = true;

	this.playerMouth_audio.GetComponent<playerMouth_audio>().Dead();
	
		}
}
