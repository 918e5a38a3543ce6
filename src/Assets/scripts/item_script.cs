/*
 * Handles a collectible pickup that mutes its audio beyond 10 units from the player. Items named
 * "pencil" copy the Melee object's sprite, and the others pulse in size. On the player's touch it
 * applies effects chosen by name, hides itself and plays its clip. Update destroys it only after
 * the clip stops.
 */
using UnityEngine;

public class item_script : MonoBehaviour {

  GameObject console;
  public AudioClip itemAudioClip;
  GameObject playerMouth;
  GameObject player;
  bool eaten;
  float x;
  float y;
  float z;
  float xO;
  float yO;
  float zO;
  public int pitch;

  SpriteRenderer sr;
  BoxCollider2D boxCollider2d_cache;
  Collider2D collider2d_cache;
  AudioSource audiosource_cache;
  scoreInfoText scoreinfo_cache;
  // Start is called before the first frame update
  void Start() {

    if (this.gameObject.name.Contains("pencil")) {
      GetComponent<SpriteRenderer>().sprite = GameObject.FindGameObjectWithTag("Melee").GetComponent<SpriteRenderer>().sprite;
    }

    playerMouth = GameObject.FindGameObjectWithTag("PlayerMouth_Audio");
    player = GameObject.FindGameObjectWithTag("Player");
    console = GameObject.FindGameObjectWithTag("Console");

    xO = Random.Range(0, 10);
    yO = Random.Range(0, 10);
    zO = Random.Range(0, 50);

    itemAudioClip = GetComponent<AudioSource>().clip;
    // Each pitch step multiplies the playback rate by 1.05946: 12 gives about 2.0, -12 about 0.5,
    // and 0 leaves it at 1.
    GetComponent<AudioSource>().pitch = Mathf.Pow(1.05946f, pitch);

    sr = GetComponent<SpriteRenderer>();

    boxCollider2d_cache = GetComponent<BoxCollider2D>();

    audiosource_cache = GetComponent<AudioSource>();
    collider2d_cache = GetComponent<Collider2D>();

    scoreinfo_cache = console.GetComponent<scoreInfoText>();
  }

  // Update is called once per frame
  void Update() {
    if (this.gameObject.name.Contains("pencil")) {
      sr.sprite = GameObject.FindGameObjectWithTag("Melee").GetComponent<SpriteRenderer>().sprite;
    }

    if (sr.sprite.name.Contains("pencil")) {
      transform.localScale = new Vector3(1f, 2.68f, 1f);

      boxCollider2d_cache.offset = new Vector2(-0.02f, -0.74f);
      boxCollider2d_cache.size = new Vector2(1f, 1.58f);
    }

    if (sr.sprite.name.Contains("barbed_proto")) {
      transform.localScale = new Vector3(1f, 1f, 1f);

      boxCollider2d_cache.offset = new Vector2(0, -1.7f);
      boxCollider2d_cache.size = new Vector2(1f, 3f);
    }
    if (eaten) {
      if (!GetComponent<AudioSource>().isPlaying) {
        Destroy(this.gameObject);
      }
    }
    if (!this.gameObject.name.Contains("pencil")) {
      // Pulses x and y scale between 0.9 and 1.1 at 7 radians per second.
      x = 1f + Mathf.Sin(Time.time * 7f) * 0.1f;
      y = 1f + Mathf.Sin(Time.time * 7f) * 0.1f;
      this.transform.localScale = new Vector3(x, y, z);
    }

    if (Vector2.Distance(player.transform.position, this.transform.position) > 10) {
      audiosource_cache.enabled = false;
    } else {
      audiosource_cache.enabled = true;
    }
  }

  void OnTriggerEnter2D(Collider2D col) {

    if (col.gameObject.tag == "Player") {
      // The name checks are not exclusive, so one item can add a coin, refill the pencil and heal
      // if its name holds several keywords.
      if (this.gameObject.name.Contains("Coin")) {
        scoreinfo_cache.coins++;
      }
      if (this.gameObject.name.Contains("pencil")) {
        // Setting 5 makes hit_effect switch the sprite back from coin to a full-length pencil.
        GameObject.FindGameObjectWithTag("Melee").GetComponent<hit_effect>().pencilHealth = 5;
      }

      if (this.gameObject.name.Contains("Heart")) {
        print("life added");
        GameObject.FindGameObjectWithTag("Player").GetComponent<playerHealth>().recover();

        playerMouth.GetComponent<playerMouth_audio>().PlayerEatCoin();
      }

      // Disabling the collider stops repeat pickups while the sound plays. Destruction waits for
      // Update.
      collider2d_cache.enabled = false;
      sr.enabled = false;

      GetComponent<AudioSource>().Play();
      eaten = true;

    }
  }
}
