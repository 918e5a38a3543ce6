/*
 * Plays zombie sounds through the AudioSource on the same object: random groans while walking and
 * a single death clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class zombie_audio_script : MonoBehaviour {

    public AudioClip z0;
    public AudioClip z1;
    public AudioClip z2;
    public AudioClip z3;
    public AudioClip zDeath;

    public GameObject parentObj;

    private bool dead;
    private bool deadAudioPlayed;

	// Use this for initialization
	void Start () {

        // Random pitch per zombie: an exponent in [-2, 2] gives a pitch from about 0.89 to 1.12.
        float randomlyGeneratedInterval = Random.Range(-2f, 2f);
        GetComponent<AudioSource>().pitch = Mathf.Pow(1.05946f,randomlyGeneratedInterval);

	}
	
    /// <summary>
    /// Plays at most once, and only while the object is active; the source moves to the main camera
    /// and is reset to pitch 1 (exponent 0) before the death clip plays.
    /// </summary>
    public void zombieDeath () {
        if(!deadAudioPlayed && transform != null && gameObject.activeSelf) {
            
            transform.position = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
            GetComponent<AudioSource>().pitch = Mathf.Pow(1.05946f,0);
            GetComponent<AudioSource>().clip = zDeath;
            GetComponent<AudioSource>().volume = 3f;
            GetComponent<AudioSource>().Play();

            deadAudioPlayed = true;

        }
    }

    /// <summary>
    /// Picks a new clip only when nothing is playing, so repeated calls never cut off the current
    /// groan; the int Random.Range gives 0 to 3.
    /// </summary>
    public void zombieVoice () {
        if(!GetComponent<AudioSource>().isPlaying) {
            int zombieNum = Mathf.FloorToInt(Random.Range(0,4));

            if(zombieNum == 0) {
                GetComponent<AudioSource>().clip = z0;
            } 
            if(zombieNum == 1) {
                GetComponent<AudioSource>().clip = z1;
            } 
            if(zombieNum == 2) {
                GetComponent<AudioSource>().clip = z2;
            } 
            if(zombieNum == 3) {
                GetComponent<AudioSource>().clip = z3;
            } 

            GetComponent<AudioSource>().Play();
        }

    }

}
