/*
 * Plays the player's voice clips from one AudioSource, which Update keeps at the position of the
 * object tagged AudioListener. Each public method picks a clip, assigns it and plays it,
 * restarting the source. The choices are one of five jumps, one of three hurts, one of six coin
 * sounds, or the single death clip.
 */
using UnityEngine;
public class playerMouth_audio : MonoBehaviour {
	public AudioClip jump1;
	public AudioClip jump2;
	public AudioClip jump3;
	public AudioClip jump4;
	public AudioClip jump5;
	public AudioClip heavyBreathing;
	public AudioClip hurt1;
	public AudioClip hurt2;
	public AudioClip hurt3;
	public AudioClip deadAudio;
	private bool walking;
	public AudioClip c0;
	public AudioClip c1;
	public AudioClip c2;
	public AudioClip c3;
	public AudioClip c4;
	public AudioClip c5;
	private GameObject audioListener;
	// Use this for initialization
	void Start () {
		audioListener = GameObject.FindGameObjectWithTag("AudioListener");
	}
	
	// Update is called once per frame
	void Update () {
		// Moving to the listener every frame keeps the voice at the listener's position.
		transform.position = audioListener.transform.position;
	}
	public void jump(){
		// The int overload of Range excludes 5 and gives 0 to 4, so exactly one of the five checks
		// below matches.
		int sound_int = Mathf.FloorToInt(UnityEngine.Random.Range(0,5));
		if (sound_int == 0) {
			GetComponent<AudioSource>().clip = jump1;
		}
		if (sound_int == 1) {
			GetComponent<AudioSource>().clip = jump2;
		}
		if (sound_int == 2) {
			GetComponent<AudioSource>().clip = jump3;
		}
		if (sound_int == 3) {
			GetComponent<AudioSource>().clip = jump4;
		}
		if (sound_int == 4) {
			GetComponent<AudioSource>().clip = jump5;
		}
		GetComponent<AudioSource>().Play ();
		
		}
	public void walk(){
		}
	public void hurt(){
		// Range(0,3) gives 0 to 2, one value per hurt clip.
		int sound_int = Mathf.FloorToInt(UnityEngine.Random.Range(0,3));
		if (sound_int == 0) {
			GetComponent<AudioSource>().clip = hurt1;
		}
		if (sound_int == 1) {
			GetComponent<AudioSource>().clip = hurt2;
		}
		if (sound_int == 2) {
			GetComponent<AudioSource>().clip = hurt3;
		}
		GetComponent<AudioSource>().Play();

		}

	public void Dead(){
		GetComponent<AudioSource>().clip = deadAudio;
		// Volume is set here, and the other methods never reset it, so later clips keep this
		// value.
		GetComponent<AudioSource>().volume = 3;
		GetComponent<AudioSource>().Play();
		}
	public void PlayerEatCoin(){
		// Gives 0 to 5, one value per coin clip from c0 to c5.
		int randomSound_int = UnityEngine.Random.Range (0, 6);
				if (randomSound_int == 0) {
						GetComponent<AudioSource>().clip = c0;
				}
				if (randomSound_int == 1) {
						GetComponent<AudioSource>().clip = c1;
				}
				if (randomSound_int == 2) {
						
						GetComponent<AudioSource>().clip = c2;
				}
				if (randomSound_int == 3) {
						GetComponent<AudioSource>().clip = c3;
				}
				if (randomSound_int == 4) {
						GetComponent<AudioSource>().clip = c4;
				}
				if (randomSound_int == 5) {
						
						GetComponent<AudioSource>().clip = c5;
			}
		GetComponent<AudioSource>().Play ();
	}
}
