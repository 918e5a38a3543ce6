using UnityEngine;
using UnityEngine.UI;

public class characterPurchaseScript : MonoBehaviour {

	private int characterPrice;
	public string characterName; //needs to be manually set for each character


	public GameObject priceObj;
	private Color lockedColor = new Color (1f, 1f, 1f, 0.22f);

	// Unity Calls this
	void Awake(){
		// Every character costs the same, whatever is set in the Inspector.
		characterPrice = 5000; //set individual prices

		ColorBlock colors;
		colors = GetComponent<Button> ().colors;
		// The key is characterName + "unlocked". A missing key reads as 0, which means locked. Any
		// value other than 0 or 1 leaves the button colors as they are.
		if (PlayerPrefs.GetInt (characterName + "unlocked") == 0) {
			colors.normalColor = lockedColor;
			colors.highlightedColor = lockedColor;
			colors.pressedColor = new Color (1f, 1f, 1f, 0.5f);
			colors.disabledColor = lockedColor;
			priceObj.SetActive (true);
		}
		if (PlayerPrefs.GetInt (characterName + "unlocked") == 1) {
			colors.normalColor = new Color (1f, 1f, 1f, 1f);
			colors.highlightedColor = new Color (1f, 1f, 1f, 1f);
			colors.pressedColor = new Color (1f, 1f, 1f, 1f);
			colors.disabledColor = new Color (1f, 1f, 1f, 1f);
			priceObj.SetActive (false);
		}
		GetComponent<Button> ().colors = colors;

		GetComponent<Button> ().onClick.AddListener (PurchaseCharacter); 
	}

	void Update () {
		
	}

	/// <summary>
	/// Either selects an unlocked character, buys it, or marks the price red when coins are short.
	/// </summary>
	void PurchaseCharacter() {
		//Scenario 1: Character already unlocked
		if (PlayerPrefs.GetInt(characterName + "unlocked") == 1) {
			//if it's already been bought - Just Select the character (via characterSelector)
			PlayerPrefs.SetString ("char", characterName);
			// Needs an object tagged Player that has a characterSelector component.
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterSelector> ().SelectCharacter (characterName);
		} else if (PlayerPrefs.GetInt ("coins") >= characterPrice) {
			//Scenario 2: Purchase it

			//Unlocked = True,
			//Coins-=price,
			//Set the new Character (edits PlayerPref)
			//Set The Character (tell characterSelector to make it real)

			priceObj.SetActive (false);
			ColorBlock colors;
			colors = GetComponent<Button> ().colors;
			colors.normalColor = new Color (1f, 1f, 1f, 1f);
			colors.highlightedColor = new Color (1f, 1f, 1f, 1f);
			colors.pressedColor = new Color (1f, 1f, 1f, 1f);
			colors.disabledColor = new Color (1f, 1f, 1f, 1f);
			GetComponent<Button> ().colors = colors;
			// Coins are taken before the unlock flag is written, then the choice is saved and
			// applied.
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - characterPrice);
			PlayerPrefs.SetInt (characterName +"unlocked", 1);
			PlayerPrefs.SetString ("char", characterName);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<characterSelector> ().SelectCharacter (characterName);
		} else {
			// The red price is not reset here, even if coins later become enough.
			priceObj.GetComponent<Text>().color = new Color(1,0,0,1);
		}
	}
}
