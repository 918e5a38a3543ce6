/*
 * Toggles pause from the button or the P key. It sets Time.timeScale to 0 or 1 and shows or hides
 * the paused text and sound button together. It hides itself once the player is dead.
 */
using UnityEngine;

public class pauseButton_script : MonoBehaviour {
	private bool paused;
	public GameObject pausedText;
	public GameObject soundButton;
	private playerHealth playerHealth_cache;
	// Use this for initialization
	void Start () {
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(PauseGame);
		pausedText.SetActive(false);
		soundButton.SetActive(false);
		playerHealth_cache = GameObject.FindGameObjectWithTag("Player").GetComponent<playerHealth>();
	}
	
	// Update is called once per frame
	void Update () {
		// Update keeps running while timeScale is 0, so P can also unpause.
		if(Input.GetKeyDown("p")){
			PauseGame();
			
		}
		if(playerHealth_cache.dead){
			// Deactivating the object stops its Update, so pausing is no longer possible after
			// death.
			gameObject.SetActive(false);
		}

	}
	  void PauseGame(){
		if(paused == true){
			Time.timeScale = 1f;
			paused = false;
			pausedText.SetActive(false);
			soundButton.SetActive(false);
		} else {
			Time.timeScale = 0f;
			paused = true;
			pausedText.SetActive(true);
			soundButton.SetActive(true);
		}
	}

}
