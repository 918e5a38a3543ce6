/*
 * Sets a 30 fps target with vsync off. It resets the stored score and total counters in
 * PlayerPrefs whenever the stored version string differs from the one in code. It also keeps a
 * bulletin text in PlayerPrefs: Awake seeds placeholder lines if none is stored, and the Start
 * coroutine replaces them with downloaded text when the request succeeds.
 */
using System.Collections;
using UnityEngine;

public class applicationScript : MonoBehaviour {

	public int gameMode;
	
	void Awake(){
		
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;

		
		if(Application.platform == RuntimePlatform.Android){
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = 30;
		}
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = 30;
		}
		
		SetPlaceHolderBulletinText ();
		
		// Any stored version other than the one in code, including none, zeroes the counters and
		// records the current version, so the reset runs once until the version changes.
		if(PlayerPrefs.GetString("version") != "0.7.3"){
			PlayerPrefs.SetInt("killScore", 0);
			PlayerPrefs.SetInt("distance", 0);
			
			PlayerPrefs.SetInt("distanceTravelledTotal", 0);
			PlayerPrefs.SetInt("zombiesKilledTotal", 0);
			PlayerPrefs.SetInt("gamesCompletedTotal", 0);
			
			PlayerPrefs.SetString("version", "0.7.3");
		}
		
		
	}
	
	void Start () {
		StartCoroutine (GetBulletin ());
		
	}
	
	IEnumerator GetBulletin(){
		WWW wwwText = new WWW("http://bulletin.example/bulletin.html");
		yield return wwwText;

		// A failed request keeps whatever text is already stored; the placeholder is written only
		// if none is.
		if (string.IsNullOrEmpty (wwwText.error)) {
			PlayerPrefs.SetString ("bulletinString", wwwText.text);
		} else {

			SetPlaceHolderBulletinText();
		}
		
		Debug.Log(PlayerPrefs.GetString("bulletinString"));
	}
	
	void SetPlaceHolderBulletinText(){
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("bulletinString"))){
			string bullString = "they're coming for you!\nwow, you're still alive!\nbehind you!\nstop reading, keep running!\nyou've got red on you\nDo you like Phil Collins?\nzombies have feelings too\nzombies just want a hug\nthere is no end. seriously, this is infinite\nMMMMMM. BRAINS.";
			
			PlayerPrefs.SetString("bulletinString", bullString);
			
		}
	}
	
	public void setGameMode(int gameModeNum){
		gameMode = gameModeNum;
		
	}
	
	
	
	
	// for test scenes
	public void reloadLevel(){
		Application.LoadLevel(0);
	}
	
	
	
}
