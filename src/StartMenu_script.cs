using UnityEngine;
using UnityEngine.UI;

public class StartMenu_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(StartMenuButtonPress);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void StartMenuButtonPress ()
	{
		// Loads the scene at build index 1, so scene order in the build settings matters.
		Application.LoadLevel (1);
	}
}
