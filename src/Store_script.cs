/*
 * Stores the chosen character name. On the back button it saves a splash flag and the background
 * music position to PlayerPrefs, then reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store_script : MonoBehaviour {

	public GameObject BackButton;

	// Use this for initialization
	void Start () {
		BackButton.GetComponent<Button> ().onClick.AddListener (BackToStart);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SelectCharacter(string characterName)
	{
		PlayerPrefs.SetString ("char", characterName);

	}
	void BackToStart()
	{
        print("re-loading");


        PlayerPrefs.SetInt("splash", 1);


        float t = GameObject.FindGameObjectWithTag("BGM").GetComponent<AudioSource>().time;
        PlayerPrefs.SetFloat("bgmPos", t);


        Application.LoadLevel(Application.loadedLevel);

	}
}
