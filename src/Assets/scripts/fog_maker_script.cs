using UnityEngine;

public class fog_maker_script : MonoBehaviour {

  public GameObject fog;
  public int fogNum;
  public float fogSpeed;
  // Start is called before the first frame update
  void Start() {
    // Each fog gets its parent in the same frame it is created, before fog_script.Start reads
    // transform.parent.
    for (var i = 0; i < fogNum; i++) {
      GameObject fog2 = (GameObject)Instantiate(fog);
      fog2.GetComponent<fog_script>().moveSpeed = fogSpeed;
      fog2.transform.parent = this.transform;
    }
  }

  // Update is called once per frame
  void Update() {

  }
}
