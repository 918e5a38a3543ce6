/*
 * Plays one of six coin pickup clips, chosen at random, through the AudioSource attached to the
 * same object.
 */
using UnityEngine;

public class coin_audio_2_script : MonoBehaviour {

	public AudioClip p0;
	public AudioClip p1;
	public AudioClip p2;
	public AudioClip p3;
	public AudioClip p4;
	public AudioClip p5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayerEatCoin() {
		// The integer overload excludes its upper bound, so num is 0 to 5 and each clip has an
		// equal chance.
		int num = Random.Range (0, 6);

		if (num == 0)
		{
			GetComponent<AudioSource>().clip = p0;
		}
		if (num == 1)
		{
			GetComponent<AudioSource>().clip = p1;
		}
		if (num == 2)
		{
			GetComponent<AudioSource>().clip = p2;
		}
		if (num == 3)
		{
			GetComponent<AudioSource>().clip = p3;
		}
		if (num == 4)
		{
			GetComponent<AudioSource>().clip = p4;
		}
		if (num == 5)
		{
			GetComponent<AudioSource>().clip = p5;
		}

		// Play restarts the source with the new clip, cutting off any sound still playing.
		GetComponent<AudioSource> ().Play ();

	}

}
