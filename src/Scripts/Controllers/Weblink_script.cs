using UnityEngine;
using UnityEngine.UI;

public class Weblink_script : MonoBehaviour {

	public string url;

	// Use this for initialization
	void Start () {
		// Clicking this object's Button opens url with Application.OpenURL.
		GetComponent<Button> ().onClick.AddListener (VisitWeb);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void VisitWeb(){
		Application.OpenURL (url);
	}
}
