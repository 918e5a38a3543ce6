/*
 * Writes saved stats into one Text, one per line: total distance, the distance value, the average
 * distance per completed game, total kills, killScore, a score built from killScore and distance,
 * and games completed.
 */
using UnityEngine;
using UnityEngine.UI;

public class personalRecord_script : MonoBehaviour {

    // Use this for initialization
    void Start() {
		float distanceTravelledAvg = 0;
	    		// The guard avoids dividing by zero games.
	    		if (UnityEngine.PlayerPrefs.GetInt ("gamesCompletedTotal") > 0){

			// Floors the average, so 250 m over 3 games shows 83m.
			distanceTravelledAvg = Mathf.Floor((float)UnityEngine.PlayerPrefs.GetInt ("distanceTravelledTotal") / (float)UnityEngine.PlayerPrefs.GetInt ("gamesCompletedTotal"));
		}
		// The score line is killScore times 10 plus distance, so 4 kills and 120 m give 160.
		GetComponent<Text> ().text = 
			UnityEngine.PlayerPrefs.GetInt ("distanceTravelledTotal") + "m\n" +
				UnityEngine.PlayerPrefs.GetInt ("distance") + "m\n" +
				distanceTravelledAvg + "m\n" +
				UnityEngine.PlayerPrefs.GetInt ("zombiesKilledTotal") + "\n" +
				UnityEngine.PlayerPrefs.GetInt ("killScore") + "\n" +
				(UnityEngine.PlayerPrefs.GetInt ("killScore") * 10 + UnityEngine.PlayerPrefs.GetInt ("distance")) + "\n" +
				UnityEngine.PlayerPrefs.GetInt ("gamesCompletedTotal");
		
	}
	
	// Update is called once per frame
	void Update() {
	
	}
}
