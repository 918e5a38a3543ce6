/*
 * Sets the global listener volume to 0, or back to full (1).
 */
using UnityEngine;

public class AudioListenerScript : MonoBehaviour {

	public void Mute () {
		AudioListener.volume = 0;
	}

	public void UnMute () {
		AudioListener.volume = 1;
	}
}
