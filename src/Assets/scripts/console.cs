/*
 * Shows the kill count and score in a GUIText, and flashes "Double Kill", "Triple Kill" or
 * "Quadruple Kill" when kills come in bursts. Start clones this object three times for those
 * labels. Each frame, Update refreshes the counter and then runs celebratoryText to show and fade
 * them.
 */
using UnityEngine;

public class console : MonoBehaviour {

	public GameObject touchController;

	public int score = 0;
	public int killScore = 0;
	private int prevKillScore = 0;
	private int frameCounter = 0;
	public int killCelebrationFrames;
	private bool doubleKillActivated;
	private bool tripleKillActivated;
	private bool quadrupleKillActivated;

	private GameObject doubleKill;
	private GameObject tripleKill;
	private GameObject quadrupleKill;

	// Use this for initialization
	void Start () {
		
		// The font scales with screen width. For example, 1280 pixels gives size 32.
		GetComponent<GUIText>().fontSize = Screen.width / 40;

		doubleKill = Instantiate (gameObject) as GameObject; 
		// Disabling the copied console component keeps each clone from running Start and cloning
		// itself in turn.
		doubleKill.GetComponent<console> ().enabled = false;
		doubleKill.GetComponent<GUIText> ().text = "Double Kill";
		doubleKill.GetComponent<GUIText> ().fontSize = 80;
		doubleKill.GetComponent<GUIText> ().pixelOffset = new Vector2(177, -80);

		tripleKill = Instantiate (gameObject) as GameObject; 
		tripleKill.GetComponent<console> ().enabled = false;
		tripleKill.GetComponent<GUIText> ().text = "Triple Kill";
		tripleKill.GetComponent<GUIText> ().fontSize = 80;
		tripleKill.GetComponent<GUIText> ().pixelOffset = new Vector2(177, -80);

		quadrupleKill = Instantiate (gameObject) as GameObject; 
		quadrupleKill.GetComponent<console> ().enabled = false;
		quadrupleKill.GetComponent<GUIText> ().text = "Quadruple Kill";
		quadrupleKill.GetComponent<GUIText> ().fontSize = 80;
		quadrupleKill.GetComponent<GUIText> ().pixelOffset = new Vector2(177, -80);

		// The labels start fully transparent so nothing shows until a multi-kill.
		doubleKill.GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, 0f);
		tripleKill.GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, 0f);
		quadrupleKill.GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, 0f);

	}
	
	// Update is called once per frame
	void Update () {

		// 0 and 1 use the singular, so 0 kills reads "0 kill".
		if (killScore <= 1) {
			GetComponent<GUIText> ().text = killScore.ToString () + " kill" + "\n" + score;
		} else {
			GetComponent<GUIText> ().text = killScore.ToString () + " kills" + "\n" + score;
		}
		celebratoryText ();
	}

	/// <summary>
	/// A burst window opens when killScore moves away from prevKillScore. It lasts
	/// killCelebrationFrames frames, and then prevKillScore catches up. For example, with 30 frames
	/// and kills going from 5 to 7 within the window, the difference of 2 shows "Double Kill". With
	/// killCelebrationFrames at 0, the baseline resets every frame and no label shows.
	/// </summary>
	void celebratoryText()
	{
		if (killScore != prevKillScore)
		{
			frameCounter += 1;
			print ("waiting for multi kill");
		}

		if (frameCounter < killCelebrationFrames)
		{
			//multikills!
			if(prevKillScore == killScore - 2 && doubleKillActivated == false)
			{
				doubleKill.GetComponent<GUIText>().color = new Color (1f, 1f, 1f, 1f);
				print ("double!");
			}
			if(prevKillScore == killScore - 3 && doubleKillActivated == false)
			{
				tripleKill.GetComponent<GUIText>().color = new Color (1f, 1f, 1f, 1f);
				print ("triple!");

			}
			if(prevKillScore == killScore - 4 && doubleKillActivated == false)
			{
				quadrupleKill.GetComponent<GUIText>().color = new Color (1f, 1f, 1f, 1f);
				print ("quad!");
			}


		} else {
			// Resets the baseline to the current count, so the next window measures new kills
			// only.
			prevKillScore = killScore;
			frameCounter = 0;
			print ("return");
		}
		// Each label fades by 0.01 alpha per frame, taking about 100 frames from full to clear.
		// While a match holds, it is pushed back to full each frame.
		doubleKill.GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, doubleKill.GetComponent<GUIText> ().color.a - 0.01f);
		tripleKill.GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, tripleKill.GetComponent<GUIText> ().color.a - 0.01f);
		quadrupleKill.GetComponent<GUIText> ().color = new Color (1f, 1f, 1f, quadrupleKill.GetComponent<GUIText> ().color.a - 0.01f);

	}

}
