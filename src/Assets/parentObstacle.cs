using UnityEngine;

public class parentObstacle : MonoBehaviour {

	// Use this for initialization
	void Start () {

		foreach(Transform childObstacle in transform) {
			childObstacle.parent = this.transform.parent;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
