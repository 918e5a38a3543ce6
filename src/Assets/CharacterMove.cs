/*
 * Throws coins when an attack starts, either on the rise of the touch attack button or on a z
 * key-down. It throws one coin straight ahead, or three at vertical speeds -4, 0 and 4 when
 * attackBoost is set. Each throw sets values on the shared coinPrefab before Instantiate, so the
 * copy starts with them.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour {

	public bool attackBoost;
	public Sprite CoinImg;
	public GameObject coinPrefab;
	public GameObject touchController;
	public float startX = 1.5f;

	private GameObject player;
	private TouchScript touch;
	private bool attackButtonWas;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		touch = touchController.GetComponent<TouchScript>();
	}

	// Update is called once per frame
	void Update () {
		// attackButtonWas holds last frame's button state, so a held button throws only once.
		bool attack = (touch.attackButton && !attackButtonWas) || Input.GetKeyDown("z");
		attackButtonWas = touch.attackButton;
		if (attack) {
			if (attackBoost) {
				throwCoin(-4);
				throwCoin(0);
				throwCoin(4);
			} else {
				throwCoin(0);
			}
		}
	}

	void throwCoin(float velocityY) {
		// the prefab is shared with powerupButton, which sets killComboAttack on it
		flyingCoin coin = coinPrefab.GetComponent<flyingCoin>();
		coin.killComboAttack = false;
		// The sign follows the player's facing, so coins start on the side the player looks
		// toward.
		coin.startX = startX * (player.transform.localScale.x > 0 ? 1f : -1f);
		coin.startY = 0;
		coin.velocityY = velocityY;
		coinPrefab.GetComponent<SpriteRenderer>().sprite = CoinImg;
		Instantiate(coinPrefab);
	}
}
