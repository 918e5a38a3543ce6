/*
 * Switches the background music to a disco clip and back. discoMode swaps the AudioSource clip,
 * resumes near the old playback time, shows discoCam and records the player's floor. Update then
 * gives the overlay a random colour with 0.2 alpha every 16 frames, and restores the original clip
 * the same way once the player is two floors higher.
 */
using UnityEngine;

public class backgroundMusic_script : MonoBehaviour {

	public AudioClip orig;
	public AudioClip disco;
	
	bool songSwitched;
	float switchCount;
	float audioTime;
	
	GameObject player_cache;
	playerHealth playerHealth_cache;
	int startFloor;
	
	public GameObject discoCam;
	SpriteRenderer discoCamSR;
	
	// Use this for initialization
	void Start () {
		player_cache = GameObject.FindGameObjectWithTag("Player");
		playerHealth_cache = player_cache.GetComponent<playerHealth>();
		
		orig = GetComponent<AudioSource>().clip;
		discoCamSR = discoCam.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(songSwitched){
			switchCount ++;
			
			if(switchCount % 16 == 0){
				discoCamSR.color = new Color(Random.Range(0f, 1f), Random.Range (0f, 1f), Random.Range(0f, 1f), .2f);
			}
		
		}
		
		// This is an equality test, so the restore runs on a frame where currentFloor is exactly
		// startFloor + 2.
		if(startFloor + 2 == playerHealth_cache.currentFloor && songSwitched){
			songSwitched = false;
			switchCount = 0;
			
			audioTime = GetComponent<AudioSource>().time;
			GetComponent<AudioSource>().clip = orig;
			// The new clip starts at the old clip's time plus 0.033 s, about one frame at 30 fps.
			GetComponent<AudioSource>().time = audioTime + 0.033f;
			GetComponent<AudioSource>().Play();

			discoCam.SetActive(false);
		}
	}
	
	public void discoMode(){
		
		audioTime = GetComponent<AudioSource>().time;
		GetComponent<AudioSource>().clip = disco;
		GetComponent<AudioSource>().time = audioTime + 0.033f;
		GetComponent<AudioSource>().Play();
		
		songSwitched = true;
		switchCount = 0;
		startFloor = playerHealth_cache.currentFloor;
		
		discoCam.SetActive(true);
	}
	
}
