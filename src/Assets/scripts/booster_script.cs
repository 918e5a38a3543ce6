/*
 * Runs a shop button that buys a one-off boost with coins stored in PlayerPrefs. The button's
 * GameObject name picks the boost: "DoubleShield" changes a powerupButton's coinCount, and
 * "TripleAttack" turns on attackBoost on the CharacterMove of the object tagged "PlayerAnimator".
 * A bought boost shows the checkmark text. If the boost is not yet owned and the player cannot
 * afford it, that same text object becomes a red warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class booster_script : MonoBehaviour {

	public GameObject powerup;
	public GameObject priceText;
	public GameObject checkmarkText;

	public int boostPrice;
	public int boostCoinNum;

	void Start () {

		// Start wires the click handler and fills the label, so the price shown is boostPrice as
		// set in the Inspector before play.
		GetComponent<Button>().onClick.AddListener (PurchaseBooster); 

		priceText.GetComponent<Text> ().text = "x " + boostPrice.ToString ();
		checkmarkText.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Handles a click by the button's own name. Any name other than the two checked here does
	/// nothing.
	/// </summary>
	void PurchaseBooster() {

		if (PlayerPrefs.GetInt ("coins") >= boostPrice)
		{

			// The coinCount check stops a second purchase. Once coinCount equals boostCoinNum,
			// further clicks charge nothing.
			if (gameObject.name == "DoubleShield" && powerup.GetComponent<powerupButton>().coinCount != boostCoinNum ) 
			{
				powerup.GetComponent<powerupButton> ().coinCount = boostCoinNum;
				PlayerPrefs.SetInt ("coinShieldPurchased", 1);
				checkmarkText.SetActive (true);
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - boostPrice);
				print ("purchased extra shield");
			}

			if (gameObject.name == "TripleAttack" && GameObject.FindGameObjectWithTag ("PlayerAnimator").GetComponent<CharacterMove> ().attackBoost == false) {
				GameObject.FindGameObjectWithTag ("PlayerAnimator").GetComponent<CharacterMove> ().attackBoost = true;
				checkmarkText.SetActive (true);
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - boostPrice);
				print ("purchased extra attack");
			}
				
		} 

		// Runs after the purchase block. If the purchase just succeeded, coinCount now equals
		// boostCoinNum, so no warning appears. For example, price 100 and 150 coins: the boost is
		// bought, 50 coins remain, and this block is skipped.
		if (gameObject.name == "DoubleShield" && powerup.GetComponent<powerupButton>().coinCount != boostCoinNum) {
			if (PlayerPrefs.GetInt ("coins") < boostPrice) {
				// Reuses the hidden checkmark text object as the warning by moving it, resizing it
				// and recolouring it red.
				checkmarkText.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -71.7f);
				checkmarkText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (150f, 80f);
				checkmarkText.GetComponent<Text>().color = new Color(1,0,0,1);
				checkmarkText.GetComponent<Text>().fontSize = 18;
				checkmarkText.GetComponent<Text> ().text = "Insufficient Coins!";
				checkmarkText.SetActive (true);
			}
		}

		if (gameObject.name == "TripleAttack" && GameObject.FindGameObjectWithTag ("PlayerAnimator").GetComponent<CharacterMove> ().attackBoost == false) {
			if (PlayerPrefs.GetInt ("coins") < boostPrice) {
				checkmarkText.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -71.7f);
				checkmarkText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (150f, 80f);
				checkmarkText.GetComponent<Text>().color = new Color(1,0,0,1);
				checkmarkText.GetComponent<Text>().fontSize = 18;
				checkmarkText.GetComponent<Text> ().text = "Insufficient Coins!";
				checkmarkText.SetActive (true);
			}
		}

	}

}
