/*
 * Moves the player. FixedUpdate walks left or right by moveSpeed each step, flips localScale to
 * face that way, and allows up to two jumps between ground contacts. Update only latches the space
 * key-down so that FixedUpdate can use it. Item drops touched in OnCollisionEnter2D either start
 * effects counted down in fixed steps (size, speed and enemy gravity, 150 steps each) or act once.
 * The item is then destroyed.
 */
using UnityEngine;
using System.Collections;

public class ContainerMove : MonoBehaviour {

	public float moveSpeed = .05f;
	public float jumpSpeed = 15f;
	public bool sizeChange;
	/// <summary>
	/// Counts fixed steps since the last jump and is reset to 0 when a jump happens.
	/// </summary>
	public int framesSinceJump;
	public GameObject touchController;
	public GameObject crate;
	public GameObject discoLights;

	private float baseSpeed;
	/// <summary>
	/// Two allows a double jump; touching Ground refills it.
	/// </summary>
	private int jumpsLeft = 2;
	private bool jumpButtonWas;
	private bool jumpKeyDown;
	private int sizeFrames;
	private int speedFrames;
	private int gravityFrames;
	private Rigidbody2D body;
	private TouchScript touch;

	// Use this for initialization
	void Start () {
		body = GetComponent<Rigidbody2D>();
		touch = touchController.GetComponent<TouchScript>();
		// Saved once so that the speed item can double the speed and later restore it.
		baseSpeed = moveSpeed;
	}

	// a key-down lasts one frame, which may run no fixed step or several: keep it for the next one
	void Update () {
		// The time-scale check keeps a paused game from queueing a jump.
		if (Input.GetKeyDown("space") && Time.timeScale > 0) {
			jumpKeyDown = true;
		}
	}

	void FixedUpdate () {
		float dir = 0;
		if (touch.leftButton || Input.GetKey("left")) {
			dir = -1;
		}
		// Right is checked after left, so right wins when both are held.
		if (touch.rightButton || Input.GetKey("right")) {
			dir = 1;
		}
		if (dir != 0) {
			transform.position = new Vector3(transform.position.x + dir * moveSpeed, transform.position.y, transform.position.z);
			// Abs times dir keeps the size and only sets the sign: a scale of -2 facing right
			// becomes 2.
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * dir, transform.localScale.y, transform.localScale.z);
		}

		// jumpButton stays up for a while after a tap: jump on its rise only
		bool jump = (touch.jumpButton && !jumpButtonWas) || jumpKeyDown;
		jumpButtonWas = touch.jumpButton;
		// Cleared once read, so one key-down gives at most one jump; a press with no jumps left is
		// dropped.
		jumpKeyDown = false;
		framesSinceJump++;
		if (jump && jumpsLeft > 0) {
			jumpsLeft--;
			framesSinceJump = 0;
			body.velocity = new Vector2(body.velocity.x, jumpSpeed);
			GameObject.FindGameObjectWithTag("PlayerMouth_Audio").GetComponent<playerMouth_audio>().jump();
		}

		// The predecrement ends the effect only on the step where the counter reaches 0. After a
		// pickup at 150, the shrink runs on the 150th step, and a counter already at 0 does
		// nothing.
		if (sizeFrames > 0 && --sizeFrames == 0) {
			transform.localScale = new Vector3(transform.localScale.x / 2, transform.localScale.y / 2, transform.localScale.z);
			sizeChange = false;
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<cameraMovement>().decreaseSize();
		}
		if (speedFrames > 0 && --speedFrames == 0) {
			moveSpeed = baseSpeed;
		}
		if (gravityFrames > 0 && --gravityFrames == 0) {
			setEnemyGravity(1);
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag == "Ground") {
			jumpsLeft = 2;
		}

		if (col.gameObject.tag == "itemDrop") {
			if (col.gameObject.name.Contains("growItem")) {
				// A second grow item while grown only restarts the timer, so the scale doubles
				// once and is halved once.
				if (!sizeChange) {
					transform.localScale = new Vector3(transform.localScale.x * 2, transform.localScale.y * 2, transform.localScale.z);
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<cameraMovement>().increaseSize();
				}
				sizeChange = true;
				sizeFrames = 150;
			}
			if (col.gameObject.name.Contains("speedItem")) {
				// Speed is based on baseSpeed, not on moveSpeed, so a second speed item does not
				// stack.
				moveSpeed = baseSpeed * 2;
				speedFrames = 150;
			}
			if (col.gameObject.name.Contains("gravity")) {
				GravityModeActivate();
			}
			if (col.gameObject.name.Contains("disco")) {
				DiscoModeActivate();
			}
			if (col.gameObject.name.Contains("crateItem")) {
				StartCoroutine(DropCrateItems());
			}
			if (col.gameObject.name.Contains("freezeItem")) {
				FreezeItemActivate();
			}
			if (col.gameObject.name.Contains("springItem")) {
				// The spring sets a speed of 5 toward the player's facing and 25 upward, replacing
				// the current velocity.
				SpringItemActivate(body, transform.localScale.x > 0 ? 5f : -5f, 25);
			}
			// Every item drop is destroyed, including one whose name matches no effect.
			Destroy(col.gameObject);
		}
	}

	/// <summary>
	/// Covers each Rigidbody2D under each enemy present at the call, including children; enemies
	/// made later are not changed.
	/// </summary>
	void setEnemyGravity(float scale) {
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			foreach (Rigidbody2D rb in enemy.GetComponentsInChildren<Rigidbody2D>()) {
				rb.gravityScale = scale;
			}
		}
	}

	public void GravityModeActivate() {
		setEnemyGravity(0);
		// When the 150 steps run out, the scale is set back to 1, not to each body's earlier
		// value.
		gravityFrames = 150;
	}

	public void DiscoModeActivate() {
		GameObject.FindGameObjectWithTag("BGM").GetComponent<backgroundMusic_script>().discoMode();
		discoLights.GetComponent<discoScript>().DiscoOn();
	}

	public IEnumerator DropCrateItems() {
		for (int i = 0; i < 3; i++) {
			GameObject c = (GameObject)Instantiate(crate);
			// Crates appear 8, 11 and 14 units to the right, whatever the facing, and 12 units up,
			// half a second apart.
			c.transform.position = new Vector3(transform.position.x + 8 + i * 3, transform.position.y + 12, transform.position.z);
			c.GetComponent<Rigidbody2D>().isKinematic = false;
			yield return new WaitForSeconds(.5f);
		}
	}

	public void FreezeItemActivate() {
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			if (enemy.GetComponent<Zombie_KG_ground>() != null) {
				enemy.GetComponent<Zombie_KG_ground>().FreezeLimbs();
			}
			if (enemy.GetComponent<zombie_KG_upright>() != null) {
				enemy.GetComponent<zombie_KG_upright>().FreezeLimbs();
			}
		}
	}

	public void SpringItemActivate(Rigidbody2D rb, float x, float y) {
		rb.velocity = new Vector2(x, y);
	}
}
