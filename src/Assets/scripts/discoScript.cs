/*
 * Spawns four hidden disco lights as children in Start, each with a random sprite and a random
 * flip. DiscoOn needs the array that Start fills, and it makes the lights opaque and gives each
 * child glow a random tint.
 */
using UnityEngine;

public class discoScript : MonoBehaviour {

  public GameObject discoLight;
  public GameObject[] lights;

  public Sprite[] sprites;

  // Start is called before the first frame update
  void Start() {
    var numLights = 4;
    lights = new GameObject[numLights];
    for (var i = 0; i < numLights; i++) {
      var light = (GameObject)Instantiate(discoLight);

      var spriteNum = Mathf.FloorToInt(UnityEngine.Random.Range(0, sprites.Length));
      var sprite = sprites[spriteNum];
      light.GetComponent<SpriteRenderer>().sprite = sprite;

      light.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
      light.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
      light.transform.parent = transform;
      // Lights are 14 units apart at world height 21: a parent at x = 0 puts them at -20, -6, 8
      // and 22.
      light.transform.position = new Vector2(transform.position.x - 20 + (i * 14), 21);
      light.transform.localScale = new Vector2(-1f, 1f);

      if (Random.Range(0f,1f) >= 0.5f) {
        light.transform.localScale = new Vector2(1f, 1f);
      }
      lights[i] = light;
    }
  }

  // Update is called once per frame
  void Update() {
  }

  public void DiscoOn() {
    foreach (var discoLight in lights) {
      discoLight.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
      // Each channel is at least 0.3 and alpha is 0.3, so the glow stays translucent and never
      // near black.
      discoLight.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(Random.Range(0.3f,1f), Random.Range(0.3f, 1f), Random.Range(0.3f, 1f), 0.3f);
    }
  }
}
