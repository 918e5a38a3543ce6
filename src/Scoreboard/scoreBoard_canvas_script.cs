/*
 * Shows the scoreboard tab saved under "scoreboard_tab". "global" or "personal" activates that tab
 * and dims the other button to half alpha; any other value changes neither tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreBoard_canvas_script : MonoBehaviour {

		public GameObject globalTab;
		public GameObject globalButton;
		public GameObject personalTab;
		public GameObject personalButton;
	// Use this for initialization
	void Start () {
		if (UnityEngine.PlayerPrefs.GetString ("scoreboard_tab") == "global") {
			globalTab.SetActive(true);
			personalTab.SetActive(false);
			globalButton.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			personalButton.GetComponent<Image>().color = new Color(1f,1f,1f,.5f);;
				}
			if (UnityEngine.PlayerPrefs.GetString ("scoreboard_tab") == "personal") {
			globalTab.SetActive(false);
			personalTab.SetActive(true);
			globalButton.GetComponent<Image>().color = new Color(1f,1f,1f,.5f);;
			personalButton.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
		}

	}
	
		public void SelectTab(string tabName){
			// Only stores the choice; this script applies it in Start.
			UnityEngine.PlayerPrefs.SetString ("scoreboard_tab", tabName);
				}
}
