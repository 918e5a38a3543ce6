/*
 * Manages a weapon sprite placed per character. It sizes the sprite and its collider by sprite
 * name and shows a coin once pencilHealth reaches zero. The pencil returns when health is raised.
 * On hitting an Enemy it shows particles for 0.2 seconds and plays a hit sound.
 */
using UnityEngine;

public class hit_effect : MonoBehaviour {

  public GameObject hitParticles;
  bool particleOn;
  float particleTime;
  public GameObject playerEffect_audio;

  public Sprite pencil;
  public Sprite barbed;
  public Sprite coin;

  public int pencilHealth = 5;

  SpriteRenderer sr;
  BoxCollider2D boxCollider2D_cache;

  float yVal;
  Vector2 handPos;
  ContainerMove containerMove_cache;
  // Start is called before the first frame update
  void Start() {
    hitParticles.SetActive(false);
    if (this.GetComponent<SpriteRenderer>().sprite.name.Contains("pencil")) {
      transform.localScale = new Vector3(1f, 2.68f, 1f);
    }

    if (this.GetComponent<SpriteRenderer>().sprite.name.Contains("barbed")) {
      transform.localScale = new Vector3(1f, 1f, 1f);
    }

    sr = GetComponent<SpriteRenderer>();
    boxCollider2D_cache = GetComponent<BoxCollider2D>();


    switch (PlayerPrefs.GetString("char")) {
      case "business":
      transform.localPosition = new Vector3(1.15f, 0.15f, 0);
      break;
      case "music":
      transform.localPosition = new Vector3(1.15f, 0.15f, 0);
      break;
      case "sports":
      transform.localPosition = new Vector3(1f, -0.9f, 0);
      break;
    }

    containerMove_cache = GameObject.FindGameObjectWithTag("Player").GetComponent<ContainerMove>();
  }

  // Update is called once per frame
  void Update() {


    if (sr.sprite.name.Contains("pencil")) {
      boxCollider2D_cache.enabled = true;
      boxCollider2D_cache.offset = new Vector2(-0.02f, -0.96f);
      boxCollider2D_cache.size = new Vector2(0.53f, 1.17f);
      // Pencil length follows health: 5 gives a y scale of 3, and 1 gives 1.
      transform.localScale = new Vector3(1f, (pencilHealth * 0.5f) + 0.5f, 1f);
    }

    if (sr.sprite.name.Contains("barbed_proto")) {
      transform.localScale = new Vector3(1f, 1f, 1f);
      boxCollider2D_cache.enabled = true;
      boxCollider2D_cache.offset = new Vector2(0, -2.8f);
      boxCollider2D_cache.size = new Vector2(2.19f, 1.87f);
    }

    // Once pencilHealth is raised again (item_script resets it to 5), the next frame swaps the
    // coin back to the pencil.
    if (pencilHealth <= 0) {
      sr.sprite = coin;
      transform.localScale = new Vector3(1f, 1f, 1f);
      boxCollider2D_cache.enabled = false;
    } else if (sr.sprite == coin) {
      sr.sprite = pencil;
    }

    if (PlayerPrefs.GetString("char") == "sports") {
      if (containerMove_cache.framesSinceJump <= 1) {
        // While framesSinceJump is 0 or 1, the sprite bobs between local y -0.9 and -1.5;
        // otherwise it rests at -0.9.
        float y = Mathf.PingPong(Time.time * 5f, 0.6f) * -1f - 0.9f;
        transform.localPosition = new Vector3(1f, y, 0);
      } else {
        transform.localPosition = new Vector3(1f, -0.9f, 0);
      }
    }

    // particleTime counts real seconds, and each new hit resets it, extending the burst.
    if (particleOn) {
      particleTime += Time.deltaTime;
      if (particleTime > 0.2f) {
        hitParticles.SetActive(false);
        particleOn = false;
      }
    }
  }

  void OnCollisionEnter2D(Collision2D col) {
    if (col.gameObject.tag == "Enemy") {
      hitParticles.SetActive(true);
      particleOn = true;
      particleTime = 0;
      playerEffect_audio.GetComponent<playerEffect_audio_script>().hit();
    }
  }
}
