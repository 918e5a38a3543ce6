/*
 * Places a bulletin board at a random offset and tilt, and scatters its two blood decals at
 * random. It hides the board when its world x is below 80. It shows a message picked from a
 * newline-separated list saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class bulletinBoard_script : MonoBehaviour {

	public GameObject canvas;
	public GameObject blood1;
	public GameObject blood2;
	public GameObject text;
	float plusOrMinus;

	// Use this for initialization
	void Start () {
		if (Random.Range(0f, 1f) > 0.5f) {
			plusOrMinus = -1;
		} else {
			plusOrMinus = 1;
		}

		// The integer Random.Range gives an x from -20 to 19.
		transform.localPosition = new Vector2 (Random.Range (-20, 20), Random.Range (0f, -1.5f));
		// The tilt is an integer from 10 to 34 degrees, given a random sign.
		transform.eulerAngles = new Vector3(0f, 0f, Random.Range(10, 35) * plusOrMinus);

		blood1.GetComponent<RectTransform> ().localPosition = new Vector2 (Random.Range (-3.8f, 3.8f), Random.Range (-2.66f, 1.3f));
		blood1.GetComponent<RectTransform> ().eulerAngles = new Vector3 (0, 0, Random.Range(0f, 360f));

		blood2.GetComponent<RectTransform> ().localPosition = new Vector2 (Random.Range (-3.8f, 3.8f), Random.Range (-2.66f, 1.3f));
		blood2.GetComponent<RectTransform> ().eulerAngles = new Vector3 (0, 0, Random.Range(0f, 360f));

		if (transform.position.x < 80 || Random.Range(0f, 1f) < 0) {
			gameObject.SetActive (false);
		}

		text.GetComponent<Text>().text = RandomMessage();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Splits the saved "bulletinString" on newlines and picks an index. If the index matches the
	/// one stored last time, it rerolls once, so a repeat is less likely but still possible. An
	/// empty saved string splits into one empty entry, and index 0 is returned.
	/// </summary>
	string RandomMessage() 
	{
		char[] _delim = {'\n'};
		string[] bulletinString = PlayerPrefs.GetString ("bulletinString").Split (_delim);
		int i = Mathf.FloorToInt (Random.Range (0, bulletinString.Length));
		if (i == PlayerPrefs.GetInt ("bulletinMsgNum")) {
			i = Mathf.FloorToInt (Random.Range (0, bulletinString.Length));
		}
		// Saves the chosen index so the next board can avoid it.
		PlayerPrefs.SetInt ("bulletinMsgNum", i);

		return bulletinString[i]; 
	}

}
