/*
 * Applies one of three character skins by writing sprites onto the body part renderers. It also
 * passes the coin sprites to CharacterMove and hit_effect and the sick sprites to playerHealth.
 * Awake reads the saved choice from PlayerPrefs "char". SelectCharacter applies a choice at
 * runtime and does not save it, so the caller must write "char" itself. The names "music",
 * "business" and "sports" select a set; any other name changes nothing.
 */
using UnityEngine;


public class characterSelector : MonoBehaviour {
	public Sprite[] musicStudentSprites;
	public Sprite[] businessStudentSprites;
	public Sprite[] sportStudentSprites;

	/// <summary>
	/// The code indexes charBodyParts 0 to 7. Elements 6 and 7 must carry CharacterMove and
	/// hit_effect, and this object must carry playerHealth.
	/// </summary>
	public GameObject[] charBodyParts;

	/// <summary>
	/// Awake applies the same mapping as SelectCharacter. A change to a skin must be made in both
	/// places or the two will disagree.
	/// </summary>
	void Awake () {

		//Set Character properly (reads from player Prefs and sets appropriately)
		if (string.IsNullOrEmpty (PlayerPrefs.GetString ("char"))) {
			// Makes "music" the default when nothing is saved, and writes it back so later reads
			// agree.
			PlayerPrefs.SetString ("char", "music");
		}
		if (PlayerPrefs.GetString ("char") == "music") {
			// Parts 1 and 2 take sprites 2 and 1, and parts 3 and 4 take sprites 4 and 3. The
			// order of each sprite array must follow this swapped layout.
			charBodyParts [0].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [0];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [2];
			// Only the music branch sets a sorting order. The other branches leave part 1 at
			// whatever order it already has.
			charBodyParts [1].GetComponent<SpriteRenderer> ().sortingOrder = 15;
			charBodyParts [2].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [1];
			charBodyParts [3].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [4];
			charBodyParts [4].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [3];
			// Part 5 is an extra piece shown only for the music student.
			charBodyParts [5].SetActive (true);

			charBodyParts [6].GetComponent<CharacterMove> ().CoinImg = musicStudentSprites [8];
			// The music set takes the hit coin from sprite 9, so musicStudentSprites needs at
			// least ten entries. The other two sets reuse sprite 8 for both coin slots and need
			// nine.
			charBodyParts [7].GetComponent<hit_effect> ().coin = musicStudentSprites [9];

			// Sprites 5, 6 and 7 become the sick head, left arm and right arm used by
			// playerHealth.
			GetComponent<playerHealth> ().sickHead = musicStudentSprites [5];
			GetComponent<playerHealth> ().sickLeftArm = musicStudentSprites [6];
			GetComponent<playerHealth> ().sickRightArm = musicStudentSprites [7];
		}
		if (PlayerPrefs.GetString ("char") == "business") {
			charBodyParts [0].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [0];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [2];
			charBodyParts [2].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [1];
			charBodyParts [3].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [4];
			charBodyParts [4].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [3];
			charBodyParts [5].SetActive (false);

			charBodyParts [6].GetComponent<CharacterMove> ().CoinImg = businessStudentSprites [8];
			charBodyParts [7].GetComponent<hit_effect> ().coin = businessStudentSprites [8];

			GetComponent<playerHealth> ().sickHead = businessStudentSprites [5];
			GetComponent<playerHealth> ().sickLeftArm = businessStudentSprites [6];
			GetComponent<playerHealth> ().sickRightArm = businessStudentSprites [7];
		}
		if(PlayerPrefs.GetString ("char") == "sports") {
			charBodyParts [0].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [0];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [2];
			charBodyParts [2].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [1];
			charBodyParts [3].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [4];
			charBodyParts [4].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [3];
			charBodyParts [5].SetActive (false);

			charBodyParts [6].GetComponent<CharacterMove> ().CoinImg = sportStudentSprites [8];
			charBodyParts [7].GetComponent<hit_effect> ().coin = sportStudentSprites [8];

			GetComponent<playerHealth> ().sickHead = sportStudentSprites [5];
			GetComponent<playerHealth> ().sickLeftArm = sportStudentSprites [6];
			GetComponent<playerHealth> ().sickRightArm = sportStudentSprites [7];
		}

	}

	void Start () {

	}

	/// <summary>
	/// Called by the shop after it has saved "char". It does not read PlayerPrefs, so the skin
	/// follows the argument alone.
	/// </summary>
	public void SelectCharacter(string characterName) {

		if (characterName == "music") {
			charBodyParts [0].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [0];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [2];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sortingOrder = 15;
			charBodyParts [2].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [1];
			charBodyParts [3].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [4];
			charBodyParts [4].GetComponent<SpriteRenderer> ().sprite = musicStudentSprites [3];
			charBodyParts [5].SetActive (true);

			charBodyParts [6].GetComponent<CharacterMove> ().CoinImg = musicStudentSprites [8];
			charBodyParts [7].GetComponent<hit_effect> ().coin = musicStudentSprites [9];

			GetComponent<playerHealth> ().sickHead = musicStudentSprites [5];
			GetComponent<playerHealth> ().sickLeftArm = musicStudentSprites [6];
			GetComponent<playerHealth> ().sickRightArm = musicStudentSprites [7];
		}
		if (characterName == "business") {
			charBodyParts [0].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [0];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [2];
			charBodyParts [2].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [1];
			charBodyParts [3].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [4];
			charBodyParts [4].GetComponent<SpriteRenderer> ().sprite = businessStudentSprites [3];
			charBodyParts [5].SetActive (false);

			charBodyParts [6].GetComponent<CharacterMove> ().CoinImg = businessStudentSprites [8];
			charBodyParts [7].GetComponent<hit_effect> ().coin = businessStudentSprites [8];

			GetComponent<playerHealth> ().sickHead = businessStudentSprites [5];
			GetComponent<playerHealth> ().sickLeftArm = businessStudentSprites [6];
			GetComponent<playerHealth> ().sickRightArm = businessStudentSprites [7];
		}
		if(characterName == "sports") {
			charBodyParts [0].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [0];
			charBodyParts [1].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [2];
			charBodyParts [2].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [1];
			charBodyParts [3].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [4];
			charBodyParts [4].GetComponent<SpriteRenderer> ().sprite = sportStudentSprites [3];
			charBodyParts [5].SetActive (false);

			charBodyParts [6].GetComponent<CharacterMove> ().CoinImg = sportStudentSprites [8];
			charBodyParts [7].GetComponent<hit_effect> ().coin = sportStudentSprites [8];

			GetComponent<playerHealth> ().sickHead = sportStudentSprites [5];
			GetComponent<playerHealth> ().sickLeftArm = sportStudentSprites [6];
			GetComponent<playerHealth> ().sickRightArm = sportStudentSprites [7];
		}
	}

}
