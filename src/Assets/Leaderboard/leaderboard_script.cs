/*
 * Fetches a leaderboard from a URL and fills two parallel UI Text columns, one for names and one
 * for scores. Start copies the URL from the HSController on mainHighScoreObj and starts GetScores.
 * GetScores shows a placeholder board, waits for the request to finish, and then either shows an
 * error board or passes the response body to parseHighScores. All three writers fill the same two
 * Text objects line by line, so the columns stay aligned.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class leaderboard_script : MonoBehaviour {
	public GameObject mainHighScoreObj;
	private string highscoreURL;
	private string[] name_array;
	private string[] score_array;
	private string[] deviceid_array;
	public GameObject leaderboard_names;
	public GameObject leaderboard_scores;

	/// <summary>
	/// Sets how many rows the placeholder and error boards have, and caps how many server rows are
	/// shown.
	/// </summary>
	private int numOfScores = 30;
	// Use this for initialization
	void Start () {
		highscoreURL = mainHighScoreObj.GetComponent<HSController>().highscoreURL;
		StartCoroutine(GetScores());
	}
	
	// Update is called once per frame
	void Update () {


	}
	public IEnumerator GetScores()
	{
		// The placeholder goes up before the request starts, so the board has content while the
		// request is pending.
		loadingText();
		WWW hs_get = new WWW(highscoreURL);
		yield return hs_get;
		
		if(hs_get.error != null)
		{
			print("There was an error getting the high scores" + hs_get.error);
			errorText();
		}
		else{
			print ("raw server ouput: " + hs_get.text);
			parseHighScores(hs_get.text);
		}
	}

	void loadingText(){
		string name_construct = string.Empty;
		string score_construct = string.Empty;
		// Builds numOfScores lines in each column, so the message and dashes fill the same rows
		// the real board will use.
		for (int i = 0; i < numOfScores; i++) {
						if (i == 0) {
								name_construct += "Loading scores\n";
								score_construct += "---\n";
						} else {
								name_construct +=  "---\n";
								score_construct += "---\n";
						}
				}
		leaderboard_names.GetComponent<Text>().text = name_construct;
		leaderboard_scores.GetComponent<Text>().text = score_construct;

	}
	void errorText(){
		string name_construct = string.Empty;
		string score_construct = string.Empty;
		for (int i = 0; i < numOfScores; i++) {
			if (i == 0) {
				name_construct += "Sorry! Couldn't connect to our servers\n";
				score_construct += "---\n";
			} else {
				name_construct +=  "---\n";
				score_construct += "---\n";
			}
		}
		leaderboard_names.GetComponent<Text>().text = name_construct;
		leaderboard_scores.GetComponent<Text>().text = score_construct;
		
	}

	void parseHighScores(string input){
		char[] delimiters = {' ', '\t', '\n', '\r'};
				
		// Any whitespace separates tokens and empty pieces are dropped, so each record is read as
		// three tokens: name, score, device id. For example, "amy 120 d1\nbo 90 d2" gives six
		// tokens and two entries.
		string[] list_array = input.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
		// Integer division drops a trailing incomplete record, so seven tokens still make two
		// entries.
		int numOfEntries = list_array.Length / 3;
		name_array = new string[numOfEntries];
		score_array = new string[numOfEntries];
		deviceid_array = new string[numOfEntries];

				
		for (int i=0; i<numOfEntries * 3; i++) {
			if(i%3 == 0) name_array[i/3]=list_array[i];
			if(i%3 == 1) score_array[(i-1)/3]=list_array[i];
			if(i%3 == 2) deviceid_array[(i-2)/3]=list_array[i];
		}
		print (string.Join("", name_array, 0, Math.Min(2, numOfEntries)));
		string name_construct = string.Empty;
		string score_construct = string.Empty;
		// Shows at most numOfScores rows, numbered from 1, such as "1. amy: " beside "120".
		for (int i=0; i<Math.Min(numOfScores, numOfEntries); i++) {
			name_construct += i + 1 + ". " + name_array [i] + ": \n";
			score_construct += score_array [i] + "\n";
		}
		leaderboard_names.GetComponent<Text>().text = name_construct;
		leaderboard_scores.GetComponent<Text>().text = score_construct;
	}

}
