using UnityEngine;

public class floating_stairs : MonoBehaviour {
  float y;
  float noiseVal1;
  float noiseVal2;
  float noiseIncrementVal1;
  float noiseIncrementVal2;
  float origY;

  // Start is called before the first frame update
  void Start() {
    origY = transform.position.y;
    noiseVal1 = Random.Range(0f, 1f);
    noiseVal2 = Random.Range(0f, 1f);
    // Each axis gets its own step, so every stair drifts on its own. Steps are per frame.
    noiseIncrementVal1 = Random.Range(0.01f, 0.02f);
    noiseIncrementVal2 = Random.Range(0.01f, 0.02f);
  }

  // Update is called once per frame
  void Update() {
    // PerlinNoise returns about 0 to 1, so the stairs bob up to roughly 1 unit above their start
    // height.
    y = origY + (1f * Mathf.PerlinNoise(noiseVal1, noiseVal2));
    noiseVal1 += noiseIncrementVal1;
    noiseVal2 += noiseIncrementVal2;
    transform.position = new Vector3(transform.position.x, y, transform.position.z);

  }
}
