using UnityEngine;

public class elevator : MonoBehaviour {

  public float min;
  public float max;
  float sinVal;
  float sinRange;
  float y;
  public float incrementSpeed;
  // Start is called before the first frame update
  void Start() {
    sinVal = Random.Range(-1f, 1f);
    sinRange = (max - min) / 2;
  }

  // Update is called once per frame
  void Update() {
    // Moves between min and max: the midpoint plus half the range times a sine. For example, min 0
    // and max 10 gives 5 + 5·sin.
    y = (sinRange * Mathf.Sin(sinVal)) + ((max + min) / 2);
    // The step is added every frame, so the speed depends on frame rate.
    sinVal += incrementSpeed;
    this.transform.position = new Vector3(this.transform.position.x, y, this.transform.position.z);
  }
}
