/*
 * Spawns a pickup 20 units ahead of and 15 above the player. It picks the pickup's type and name
 * from a random number that avoids repeating the last drop, and picks one of two parachute
 * sprites. Landing on Ground or an Obstacle adds drag and removes its first child.
 */
using UnityEngine;

public class itemDrop : MonoBehaviour {
  GameObject player;

  public Sprite speed;
  public Sprite raygun;
  public Sprite bomb;
  public Sprite disco;
  public Sprite gravity;
  public Sprite crate;

  public Sprite freeze;
  public Sprite spring;
  public GameObject parachute;
  public Sprite parachute1;
  public Sprite parachute2;

  SpriteRenderer sr;

  // Start is called before the first frame update
  void Start() {
    transform.parent = GameObject.FindGameObjectWithTag("HorizontalLevelGenerator").transform;
    player = GameObject.FindGameObjectWithTag("Player");
    var playerPos = player.transform.position;
    this.transform.position = new Vector3(playerPos.x + 20, playerPos.y + 15, playerPos.z);

    // Flooring 0–6.9 gives 0 to 6. Before x = 150, only 0 to 2 (speed, grow, gravity) are offered.
    int rand = Mathf.FloorToInt(Random.Range(0f, 6.9f));
    if (player.transform.position.x < 150) {
      rand = Mathf.FloorToInt(Random.Range(0f, 2.9f));
    }
    rand = PreventRepeatItem(rand, 0, 6);


    sr = GetComponent<SpriteRenderer>();
    switch (rand) {
      case 0: //speed
      sr.sprite = speed;
      this.gameObject.name = "speedItem";
      break;
      case 1://grow
      sr.sprite = raygun;
      this.gameObject.name = "growItem";
      break;
      case 2: //gravity
      sr.sprite = gravity;
      this.gameObject.name = "gravityItem";
      break;
      case 3: //disco
      sr.sprite = disco;
      this.gameObject.name = "discoItem";
      break;
      case 4: //crate
      sr.sprite = crate;
      this.gameObject.name = "crateItem";
      break;
      case 5: //freeze  
      sr.sprite = freeze;
      this.gameObject.name = "freezeItem";
      break;
      case 6: //spring
      sr.sprite = spring;
      this.gameObject.name = "springItem";
      break;

    }

    // Flooring 0–1.1 gives 1 only for values of 1 or more, about one drop in eleven.
    int rand2 = Mathf.FloorToInt(Random.Range(0f, 1.1f));
    switch (rand2) {
      case 0:
      parachute.GetComponent<SpriteRenderer>().sprite = parachute1;
      break;
      case 1:
      parachute.GetComponent<SpriteRenderer>().sprite = parachute2;
      break;

    }
  }

  /// <summary>
  /// Rerolls only once, so a repeat is still possible. Clamping keeps the result within min..max,
  /// and the stored choice in PlayerPrefs carries over to the next drop.
  /// </summary>
  int PreventRepeatItem(int itemNum, int min, int max) {
    if (itemNum == PlayerPrefs.GetInt("itemNum")) {
      if (player.transform.position.x < 150) {
        itemNum = Mathf.FloorToInt(Random.Range(0f, 2.9f));
      } else {
        itemNum = Mathf.FloorToInt(Random.Range(0f, max + 0.9f));
      }
    }
    if (itemNum < min) {
      itemNum = min;
    }

    if (itemNum > max) {
      itemNum = max;
    }

    PlayerPrefs.SetInt("itemNum", itemNum);
    return itemNum;
  }

  // Update is called once per frame
  void Update() {

  }

  void OnCollisionEnter2D(Collision2D col) {

    if (col.gameObject.tag == "Ground" || col.gameObject.tag == "Obstacle") {

      // Drag 2 slows the item once it has landed.
      GetComponent<Rigidbody2D>().drag = 2f;

      if (transform.childCount > 0) {
        Destroy(transform.GetChild(0).gameObject);
      }
    }
  }
}
