using UnityEngine;

public class parentObstacle : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Reparenting removes the child from this transform, so index 0 is always the next
		// remaining child.
		while(transform.childCount > 0) {
			Transform childObstacle = transform.GetChild(0);
			childObstacle.parent = this.transform.parent;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
