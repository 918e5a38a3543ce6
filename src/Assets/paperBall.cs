/*
 * Moves a spinning paper ball tied to a walking book enemy. Once the player comes within 10 units,
 * the ball is thrown and slides each frame in the enemy's current walking direction. It returns to
 * its start x and z after about 150 frames, or sooner if it gets more than 50 units from the
 * enemy. Hitting the player shows particles, deals 10 damage through playerHealth and pushes the
 * ball 20 units ahead.
 */
using UnityEngine;

public class paperBall : MonoBehaviour {
		public GameObject particleSys;
		public GameObject bookEnemy;
		private GameObject player;
		public float paperBallSpeed;
		private bool thrown;
		private float origX;
		private float origY;
		private float origZ;
		private float spinAngle;
		private float timeSinceThrown;
		private float walkingDirection;

		// Use this for initialization
		void Start () {
		particleSys.SetActive(false);
		particleSys.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Particles";
				player = GameObject.FindGameObjectWithTag ("Player");
				thrown = false;
				origX = transform.position.x;
				origY = transform.position.y;
				origZ = transform.position.z;
				spinAngle = UnityEngine.Random.Range (0, 360);
		}
	
		// Update is called once per frame
		void Update () {
				float playerDistance = Vector3.Distance (transform.position, player.transform.position);
				// Read every frame, so a thrown ball follows the enemy's direction changes
				// mid-flight.
				walkingDirection = bookEnemy.GetComponent<Enemy_Walking> ().walkingDirection;
				float paper_enemyDistance = Vector3.Distance (transform.position, bookEnemy.transform.position);

				if (playerDistance < 10) {
						// thrown is never cleared, so once triggered the ball keeps moving, and
						// only the reset below brings it back.
						thrown = true;
				} else {
						transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
				}
				if (thrown) {
						// Counts frames, not real time: each Update adds 1/30, so 5 is reached
						// after 150 updates whatever the frame rate.
						timeSinceThrown += (float)1/30;
			transform.position = new Vector3(transform.position.x + paperBallSpeed*walkingDirection, transform.position.y , transform.position.z);
				}
				if (paper_enemyDistance > 50 || timeSinceThrown > 5) {
			timeSinceThrown = 0;
						transform.position = new Vector3 (origX, transform.position.y, origZ);
				}
		transform.rotation = Quaternion.Euler(new Vector3(0,0,spinAngle));
				// Spins 5 degrees per frame, starting from the random angle set in Start.
				spinAngle += 5;
		}
			
		void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject == player) {
			particleSys.SetActive(true);
			
			player.GetComponent<playerHealth> ().healthDamage (10);
			transform.position = new Vector3(transform.position.x + 20*walkingDirection, transform.position.y, transform.position.z);
		
		}
		}
}
