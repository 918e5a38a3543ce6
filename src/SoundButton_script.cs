/*
 * Toggles global sound from a button by calling Mute or UnMute on the AudioListenerScript of the
 * tagged audio object, and swaps the icon to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton_script : MonoBehaviour {

	bool pressedBool;

	GameObject al;

	public Sprite musicOnImg;
	public Sprite musicOffImg;


	// Use this for initialization
	void Start () {
		GetComponent<Button> ().onClick.AddListener (Pressed);

		al = GameObject.FindGameObjectWithTag ("AudioListener");

		if (AudioListener.volume == 0)
		{
			GetComponentInChildren<Image>().sprite = musicOffImg;
		}
		else
		{
			GetComponentInChildren<Image>().sprite = musicOnImg;
		}

	}
	
	// Update is called once per frame
	void Update () {
        
    }

	void Pressed ()
	{
		// The current AudioListener.volume, not a stored flag, decides the direction, so the
		// toggle follows whatever volume is set at click time.
		if (AudioListener.volume == 0)
		{
			al.GetComponent<AudioListenerScript>().UnMute();
			GetComponentInChildren<Image>().sprite = musicOnImg;
			pressedBool = false;
		}
		else
		{
			al.GetComponent<AudioListenerScript>().Mute();
			GetComponentInChildren<Image>().sprite = musicOffImg;
			pressedBool = true;
		}
	}
}
