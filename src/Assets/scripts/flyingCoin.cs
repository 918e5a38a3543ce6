/*
 * Moves a coin spawned beside the player in one of two modes picked by killComboAttack. A combo
 * coin adds itself to the player's powerupCoinNum, loses its collider and circles the player each
 * frame. Otherwise the coin flies and spins in the player's facing direction. When it hits a body
 * not named Zombie or tagged Props, it speeds that body up and vanishes. The "char" PlayerPrefs
 * value changes sprite, size and, for "sports", physics. Either mode is destroyed beyond 20 units
 * from the player.
 */
using UnityEngine;

public class flyingCoin : MonoBehaviour {

  float velocityX;
  float randomNum;
  float yCoin;
  float randomNum2;
  float xPos;
  public float angle;
  public float radius;
  public float rate;
  public float startX;
  public float startY;
  public float velocityY;
  public bool killComboAttack = true;
  float coinAngle;
  GameObject player;
  public Sprite[] musicNotes;
  float coinWidthCombo;
  float coinHeightCombo;
  float scaleNormalized;
  // Start is called before the first frame update
  void Start() {
    if (PlayerPrefs.GetString("char")=="music") {
      int randomNote = Mathf.FloorToInt(Random.Range(0, musicNotes.Length));
      this.GetComponent<SpriteRenderer>().sprite = musicNotes[randomNote];
      coinWidthCombo = 0.2f;
      coinHeightCombo = 0.5f;
    } else {
      coinWidthCombo = 0.1f;
      coinHeightCombo = 0.4f;
    }
    // Clamps the player's x scale to ±2 when larger and otherwise keeps only its sign: 3 gives 2,
    // 1.5 gives 1, -0.5 gives -1 and 0 gives -1.
    if (GameObject.FindGameObjectWithTag("Player").transform.localScale.x > 2) {
      scaleNormalized = 2f;
    } else if (GameObject.FindGameObjectWithTag("Player").transform.localScale.x < -2) {
      scaleNormalized = -2f;
    } else {
      scaleNormalized = GameObject.FindGameObjectWithTag("Player").transform.localScale.x > 0 ? 1f : -1f;
    }
    // Starts at the player's position shifted by startX and by 2 + startY. As a kinematic body it
    // ignores gravity and forces.
    this.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x + startX, GameObject.FindGameObjectWithTag("Player").transform.position.y + 2f + startY, GameObject.FindGameObjectWithTag("Player").transform.position.z);
    GetComponent<Rigidbody2D>().isKinematic = true;
    randomNum = Random.Range(0f, 1f);
    randomNum2 = Random.Range(0f, 1f);
    player = GameObject.FindGameObjectWithTag("Player");

    if (killComboAttack) {
      player.GetComponent<playerHealth>().powerupCoinNum++;
      this.GetComponent<SpriteRenderer>().sortingOrder = 17;
      GetComponent<Collider2D>().enabled = false;
      this.gameObject.tag = "PowerupCoin";

      this.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
      if (PlayerPrefs.GetString("char")== "business") {
        this.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
      }

      if (PlayerPrefs.GetString("char")== "music") {
        this.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
      }

      if (PlayerPrefs.GetString("char")== "sports") {
        this.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
      }


      if (randomNum2 > 0.5f) {
        velocityX = Random.Range(-30f, -20f) * GameObject.FindGameObjectWithTag("Player").transform.localScale.x;
        xPos = Random.Range(-7.5f, -5f);
      } else {
        velocityX = Random.Range(20f, 30f) * GameObject.FindGameObjectWithTag("Player").transform.localScale.x;
        xPos = Random.Range(5f, 7.5f);
      }


    } else {
      velocityX = 23f* scaleNormalized;
      this.transform.localScale =  GameObject.FindGameObjectWithTag("Player").transform.localScale;
    }

    // Applies in both modes. The body becomes dynamic with light gravity and high mass and is
    // launched at 23 forward and 5 up. Update then never sets its velocity, though combo coins
    // still get their position set directly.
    if (PlayerPrefs.GetString("char") == "sports") {
      GetComponent<Rigidbody2D>().isKinematic = false;
      GetComponent<Rigidbody2D>().gravityScale = 0.5f;
      GetComponent<Rigidbody2D>().mass = 1000f;
      GetComponent<Rigidbody2D>().velocity = new Vector2(23f * scaleNormalized, 5f);
    }

  }

  // Update is called once per frame
  void Update() {
    if (killComboAttack) {
      if (randomNum > 0.5f) {
        yCoin = Mathf.Sin(this.transform.position.x) * 14f;
      } else {
        yCoin = Mathf.Cos(this.transform.position.x) * 14f;
      }
      // angle advances by rate each frame, so orbit speed depends on frame rate. The coin sits
      // radius from the player, shifted left by coinWidthCombo and up by coinHeightCombo.
      angle += rate;
      this.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x + (Mathf.Cos(angle) * radius) - coinWidthCombo, GameObject.FindGameObjectWithTag("Player").transform.position.y + (Mathf.Sin(angle) * radius) + coinHeightCombo, 0);
    } else {

      if (PlayerPrefs.GetString("char") != "sports") {
        // Rewriting velocity every frame keeps the flight constant.
        GetComponent<Rigidbody2D>().velocity = new Vector3(velocityX, velocityY, 0);
      }

      coinAngle += 10;
      transform.localEulerAngles = new Vector3(0, 0, coinAngle);
    }

    float dist = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);


    if (dist > 20) {
      Destroy(gameObject);
    }
  }

  void OnCollisionEnter2D(Collision2D col) {

    Vector2 dir = (col.gameObject.transform.position - transform.position).normalized;

    if (!col.gameObject.name.Contains("Zombie") && !killComboAttack && col.gameObject.tag != "Props") {

      // Scales the hit body's x velocity by 1.5, so 4 becomes 6.
      col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(col.gameObject.GetComponent<Rigidbody2D>().velocity.x * 1.5f, col.gameObject.GetComponent<Rigidbody2D>().velocity.y);
      Destroy(gameObject);
    }
  }
}
