/*
 * Drifts a fog sprite leftward, wraps it from xMin back to xMax and bobs it on a slow sine. Start
 * places it relative to its parent, so it needs a parent before its first frame.
 */
using UnityEngine;

public class fog_script : MonoBehaviour {
  public Sprite fog0;
  public Sprite fog1;
  public Sprite fog2;
  public Sprite fog3;
  public Sprite fog4;

  float x;
  float y;
  float z;
  float origY;
  public float xMin;
  public float xMax;
  public float yMin;
  public float yMax;
  float frameNum;
  public float moveSpeed;

  // Start is called before the first frame update
  void Start() {
    int rand = Mathf.FloorToInt(Random.Range(0, 5));
    // Integer Random.Range excludes its top, so the sorting order is -23 or -22.
    int rand2 = Mathf.FloorToInt(Random.Range(-23, -21));
    switch (rand) {
      case 0:
      GetComponent<SpriteRenderer>().sprite = fog1;
      break;
      case 1:
      GetComponent<SpriteRenderer>().sprite = fog1;
      break;
      case 2:
      GetComponent<SpriteRenderer>().sprite = fog1;
      break;
      case 3:
      GetComponent<SpriteRenderer>().sprite = fog1;
      break;
      case 4:
      GetComponent<SpriteRenderer>().sprite = fog1;
      break;
    }
    GetComponent<SpriteRenderer>().sortingOrder = rand2;


    x = Random.Range(xMin, xMax);
    y = Random.Range(transform.parent.transform.position.y - yMin, transform.parent.transform.position.y + yMax);
    z = Random.Range(transform.parent.transform.position.z - 3f, transform.parent.transform.position.z);
    origY = y;
  }

  // Update is called once per frame
  void Update() {
    transform.position = new Vector3(x, y, z);
    // Each step is random between moveSpeed/4 and moveSpeed per frame, so drift speed depends on
    // frame rate.
    x -= Random.Range(moveSpeed/4f, moveSpeed);
    y = Mathf.Sin(frameNum) * 1f + origY;
    if (x < xMin) {
      x = xMax;
    }
    // frameNum grows by at most 0.001 per frame and resets after 2π.
    frameNum += Random.Range(0f, 0.001f);
    if (frameNum > 2 * Mathf.PI) {
      frameNum = 0;
    }
  }
}
