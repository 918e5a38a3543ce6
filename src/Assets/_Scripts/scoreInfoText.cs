/*
 * Tracks a run's distance and kills for the HUD and, once the player's playerHealth reports dead,
 * saves lifetime totals, coins and best distance and kill counts to PlayerPrefs and fills the
 * result texts. Start must run before Update, because it records the player's starting x and
 * caches every Text component that Update and celebratoryText write to. Each frame Update rebuilds
 * the HUD line and then calls celebratoryText, which compares killScore with a snapshot to show
 * double, triple or quad kill popups that fade out. Score is ten points per kill plus whole metres
 * travelled.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreInfoText : MonoBehaviour {
	public int score;
	public int recordScore;
	public int coins;
	private int displayScore;

	//KillScore
	public int killScore;
	/// <summary>
	/// Kill count at the start of the current celebration window; the popups compare killScore
	/// against it.
	/// </summary>
	private int prevKillScore;
	/// <summary>
	/// Counts frames on which killScore differs from prevKillScore; reaching killCelebrationFrames
	/// closes the window.
	/// </summary>
	private int frameCounter;
	public int killCelebrationFrames;

	//distance-related
	private float distance;
	/// <summary>
	/// Player x at Start; distance is measured from here.
	/// </summary>
	private float playerOrigin;
	private float time;


	//Kill review prompt.
	private bool doubleKillActivated;
	private bool tripleKillActivated;
	private bool quadrupleKillActivated;

	public GameObject doubleKill;
	public GameObject tripleKill;
	public GameObject quadKill;

	// Record Records!
	private int recordKillScore;
	private int recordDistance;
	public GameObject recordText;
	public GameObject recordText2;
	public GameObject recordText4;
	public GameObject highScore1;
	public GameObject highScore2;
	public GameObject highScore3;

	public GameObject distanceFlag;
	public GameObject itemDrop;

	/// <summary>
	/// Set once the death results are written, so totals are added to PlayerPrefs only once per
	/// run.
	/// </summary>
	private bool scoreSet;

	private playerHealth playerHealth_cache;
	private Text doubleKill_cache;
	private Text tripleKill_cache;
	private Text quadKill_cache;
	private Text recordText_cache;
	private Text recordText2_cache;
	private Text recordText4_cache;
	private Text highScore1_cache;
	private Text highScore2_cache;
	private Text highScore3_cache;
	private Text thisText_cache;

	void Awake () {
        // Popups start invisible through zero alpha; Start repeats this.
        doubleKill.GetComponent<Text>().color 	= new Color(1, 1, 1, 0);
        tripleKill.GetComponent<Text>().color 	= new Color(1, 1, 1, 0);
        quadKill.GetComponent<Text>().color 	= new Color(1, 1, 1, 0);
	}
	
	void Start () {
		playerOrigin = GameObject.FindGameObjectWithTag ("Player").transform.position.x;

		recordKillScore = PlayerPrefs.GetInt ("killScore");
		recordDistance = PlayerPrefs.GetInt ("distance");
		coins = PlayerPrefs.GetInt ("coins");

		// The flag appears only for a stored best above 10, at the best distance in world x from
		// the player's start; on iPad its height is fixed at 17.3.
		if(recordDistance > 10){
			if(SystemInfo.deviceModel.Contains("iPad")){
				distanceFlag.transform.position = new Vector2(recordDistance+playerOrigin, 17.3f);
			}
			else{
				distanceFlag.transform.position = new Vector2(recordDistance+playerOrigin,  distanceFlag.transform.position.y);
			}
			distanceFlag.SetActive(true);
		}

		doubleKill.GetComponent<Text>().color = 	new Color(1,1,1,0);
		tripleKill.GetComponent<Text>().color = 	new Color(1,1,1,0);
		quadKill.GetComponent<Text>().color = 	new Color(1,1,1,0);

		//repalcing With Caches
		playerHealth_cache = GameObject.FindGameObjectWithTag("Player").GetComponent<playerHealth>();
		doubleKill_cache = doubleKill.GetComponent<Text>();
		tripleKill_cache = tripleKill.GetComponent<Text>();
		quadKill_cache = quadKill.GetComponent<Text>();
		recordText_cache = recordText.GetComponent<Text>();
		recordText2_cache = recordText2.GetComponent<Text>();
		recordText4_cache = recordText4.GetComponent<Text>();
		highScore1_cache = highScore1.GetComponent<Text>();
		highScore2_cache = highScore2.GetComponent<Text>();
		highScore3_cache = highScore3.GetComponent<Text>();
		thisText_cache = this.GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {
		displayScore = (10 * killScore) + (int)distance;

		if(!playerHealth_cache.dead){
			// Floored to whole units, e.g. player x 57.8 with origin 2.0 gives 55.
			distance = Mathf.FloorToInt(GameObject.FindGameObjectWithTag("Player").transform.position.x - playerOrigin);

			// While alive, the result texts are kept invisible every frame.
			recordText_cache.color = 	new Color(1,1,1,0);
			recordText4_cache.color = 	new Color(1,1,1,0);
			highScore1_cache.color = 	new Color(1,1,1,0);
			highScore2_cache.color = 	new Color(1,1,1,0);
			highScore3_cache.color = 	new Color(1,1,1,0);
		}
		else{
			if(!scoreSet){
				// Lifetime totals grow once per death because scoreSet blocks repeats.
				PlayerPrefs.SetInt("distanceTravelledTotal", PlayerPrefs.GetInt("distanceTravelledTotal") + (int)distance);
				PlayerPrefs.SetInt("zombiesKilledTotal", PlayerPrefs.GetInt("zombiesKilledTotal") + killScore);
				PlayerPrefs.SetInt("gamesCompletedTotal", PlayerPrefs.GetInt("gamesCompletedTotal") + 1);

				// An empty name becomes "player" so the result label below always has a name.
				if(PlayerPrefs.GetString("name").Equals(string.Empty) || string.IsNullOrEmpty(PlayerPrefs.GetString("name")) ){
					PlayerPrefs.SetString("name", "player");
				}

				PlayerPrefs.SetInt("coins", coins);

				// Previous record is read before the bests are updated, e.g. stored 300 and 12
				// kills gives 300 + 120 = 420.
				recordScore = PlayerPrefs.GetInt("distance") + 10 * PlayerPrefs.GetInt("killScore");

				score = 10 * killScore + (int)distance;
				if(score > recordScore){
					recordText2_cache.text = "New High Score!";
				}

				// Distance and kill bests are stored separately, so a record score can combine
				// values from different runs.
				if(distance > PlayerPrefs.GetInt("distance")){
					PlayerPrefs.SetInt("distance", (int)distance);
				}
				if(killScore > PlayerPrefs.GetInt("killScore")){
					PlayerPrefs.SetInt("killScore", killScore);
				}
				else if(score <= recordScore){
					recordText2_cache.text = PlayerPrefs.GetString("name") + "'s score";
				}

				recordScore = PlayerPrefs.GetInt("distance") + 10 * PlayerPrefs.GetInt("killScore");


				// E.g. 7 kills and 55 m show "10 x (7 kills) + (55 m)" and "= 125 pts".
				recordText_cache.text = "10 x (" + killScore + " kills)\n + (" + distance + " m)";
				recordText4_cache.text = "= " + score + " pts";

				highScore2.SetActive(true);
				highScore3.SetActive(true);

				scoreSet = true;

			}

		}//isDead

		time += Time.deltaTime;
		// Negative distance, with the player left of the start, shows as 0; this clamp runs after
		// the death block has used the value.
		if(distance < 0){
			distance = 0;
		}

		// Uses the singular "kill" for 0 or 1 kills.
		if(killScore <= 1){
			thisText_cache.text = coins + "\n" + distance + " m\n" + killScore + " kill";
		}
		else{
			thisText_cache.text = coins + "\n" + distance + " m\n" + killScore + " kills";
		}

		//KillScore Stuff
		celebratoryText();


		// Five or more touches or the C key wipe the bests and totals, clear the name and set
		// coins to 5001.
		if(Input.touchCount > 4 || Input.GetKeyDown("c")){
			PlayerPrefs.SetInt("killScore", 0);
			
			PlayerPrefs.SetInt("distance", 0);
			PlayerPrefs.SetInt("distanceTravelledTotal", 0);
			PlayerPrefs.SetInt("zombiesKilledTotal", 0);
			PlayerPrefs.SetInt("gamesCompletedTotal", 0);

			PlayerPrefs.SetString("name", string.Empty);
			coins = 5001;
			PlayerPrefs.SetInt("coins", coins);
			thisText_cache.text = "user data reset";
		}
	}//Update

	/// <summary>
	/// While killScore differs from prevKillScore, frameCounter counts up to killCelebrationFrames.
	/// Inside that window each popup whose gap matches fires once and spawns an itemDrop. E.g.
	/// prevKillScore 3 and killScore 5 shows double kill. Afterwards the flags reset and the
	/// snapshot moves to killScore.
	/// </summary>
	void celebratoryText(){

		//KillScore Popups

		if(killScore != prevKillScore)
			frameCounter++;

		if(frameCounter < killCelebrationFrames){



			// The flags keep each popup to one showing per window.
			if(prevKillScore == killScore - 2 && !doubleKillActivated) {

				doubleKill_cache.color = new Color(1, 1, 1, 1);
				GameObject drop = Instantiate(itemDrop) as GameObject;
				doubleKillActivated = true;
			}
			if(prevKillScore == killScore - 3 && !tripleKillActivated){

				tripleKill_cache.color = new Color(1, 1, 1, 1);
				GameObject drop = Instantiate(itemDrop) as GameObject;
				tripleKillActivated = true;
			}
			if(prevKillScore == killScore - 4  && !quadrupleKillActivated){

				quadKill_cache.color = new Color(1, 1, 1, 1);
				GameObject drop = Instantiate(itemDrop) as GameObject;
				quadrupleKillActivated = true;
			}
			
		}
		else{

			doubleKillActivated = false;
			tripleKillActivated = false;
			quadrupleKillActivated = false;
			
			prevKillScore = killScore;
			frameCounter = 0;
		}

		// A higher popup hides the lower ones.
		if(tripleKill_cache.color.a > 0){
			doubleKill_cache.color = new Color(1, 1, 1, 0);
		}
		if(quadKill_cache.color.a > 0){
			doubleKill_cache.color = new Color(1, 1, 1, 0);
			tripleKill_cache.color = new Color(1, 1, 1, 0);
		}

		// Fades 0.01 alpha per frame, so a full popup fades out in about 100 frames.
		doubleKill_cache.color = 	new Color(1, 1, 1, doubleKill_cache.color.a - 0.01f);
		tripleKill_cache.color = 	new Color(1, 1, 1, tripleKill_cache.color.a - 0.01f);
		quadKill_cache.color = 	new Color(1, 1, 1, quadKill_cache.color.a - 0.01f);


		// All popups are cleared once the player is dead.
		if (GameObject.FindGameObjectWithTag("Player").GetComponent<playerHealth>().dead) {
			doubleKill_cache.color = 	new Color(1, 1, 1, 0);
			tripleKill_cache.color = 	new Color(1, 1, 1, 0);
			quadKill_cache.color = 	new Color(1, 1, 1, 0);
		}
	}//celebratoryText
}//class
