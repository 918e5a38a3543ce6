using UnityEngine;
using UnityEngine.UI;

public class elevatorTextScript : MonoBehaviour {

  public GameObject text;
  public float xOffset;
  // Start is called before the first frame update
  void Start() {
    // Labels floors 1 to 99, 16.7 units apart. Floor 3 sits at y 56.1.
    for (var i= 1; i < 100; i++) {
      var numText = (GameObject)Instantiate(text);
      numText.GetComponent<Text>().text = i.ToString();

      numText.transform.position = new Vector3(xOffset+0.8f, 16.7f * i + 6f, 0);
      numText.transform.SetParent(this.transform);
      // Two-digit numbers use a smaller font and sit 1 unit lower.
      if (i > 9) {
        numText.GetComponent<Text>().fontSize = 5;
        numText.transform.position = new Vector3(xOffset + 0.8f, 16.7f * i + 5f, 0);
      }
    }
  }

  // Update is called once per frame
  void Update() {

  }
}
