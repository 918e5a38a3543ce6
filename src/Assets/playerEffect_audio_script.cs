/*
 * Plays a random hit sound from a clip group chosen by the saved "char" value. Business and sports
 * use the coins group at pitch 1.56, and music uses the music notes group at pitch 1.
 */
using UnityEngine;

public class playerEffect_audio_script : MonoBehaviour {
    public AudioClip[] coins;
    public AudioClip[] musicNotes;
    public AudioClip hit1;
    public int playerNum;
    private AudioClip[] soundGroup;
    // Use this for initialization
    void Start() {
        // hit1 is only the initial clip; hit replaces it with a clip from the group.
        GetComponent<AudioSource>().clip = hit1;
        switch (UnityEngine.PlayerPrefs.GetString("char")) {
        case "business":
            soundGroup = coins;
            GetComponent<AudioSource>().pitch = 1.56f;
            break;
        case "music":
            soundGroup = musicNotes;
            GetComponent<AudioSource>().pitch = 1;
            break;
        case "sports":
            soundGroup = coins;
            GetComponent<AudioSource>().pitch = 1.56f;
            break;
        }

    }

    // Update is called once per frame
    void Update() {}
    public void hit() {
        if (UnityEngine.PlayerPrefs.GetString("char") == "business") {
            // For business, playback starts 0.23 s into the clip; other characters start from the
            // beginning.
            GetComponent<AudioSource>().time = .23f;
        } else {
            GetComponent<AudioSource>().time = 0f;
        }
        // The int overload of Random.Range excludes the upper bound, so the index stays inside the
        // array, and FloorToInt changes nothing.
        int soundNum = Mathf.FloorToInt(UnityEngine.Random.Range(0, soundGroup.Length));
        GetComponent<AudioSource>().clip = soundGroup[soundNum];
        GetComponent<AudioSource>().Play();
    }
}
