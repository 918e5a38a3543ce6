/*
 * Holds a single URL string set in the inspector.
 */
using UnityEngine;

public class HSController : MonoBehaviour {

	public string highscoreURL;
}
