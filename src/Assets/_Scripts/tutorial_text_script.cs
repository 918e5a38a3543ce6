/*
 * Blinks tutorial hints based on player x: attack from -9 to 11, double jump from 12 to 30, multi
 * kill from 31 to 60, none in the gaps between. On iPad the hints are moved. Once the player
 * reaches x 100 the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial_text_script : MonoBehaviour {
	private GameObject player_cache;
	public GameObject attack, doubleJump, multiKill;
	private Text attack_cache, dj_cache, mk_cache; 

	private int tutFrame;
	/// <summary>
	/// Blink cycle: hints can show while tutFrame is 1–15, stay hidden for 16–19, and the counter
	/// resets at 20, giving about 15 frames on and 5 off.
	/// </summary>
	private int tutFrameRate = 16;
	private Color white;
	private Color blank;

	void Start () {
		player_cache = GameObject.FindGameObjectWithTag("Player");
		if(SystemInfo.deviceModel.Contains("iPad")){
			attack.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(178.84f, -180.08f, 0.0f);
			doubleJump.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(279.2f, -180.08f, 0.0f);
			multiKill.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(182.3f, -180.08f, 0.0f);
		}

		attack_cache = attack.GetComponent<Text>();
		dj_cache = doubleJump.GetComponent<Text>();
		mk_cache = multiKill.GetComponent<Text>();

		white = new Color(1, 1, 1, 1);
		blank = new Color(1, 1, 1, 0);
        attack_cache.color = blank;
        dj_cache.color = blank;
        mk_cache.color = blank;
    }
	
	// Update is called once per frame
	void Update () {

		if(player_cache.transform.position.x < 100){
	
		tutFrame++;
		if(tutFrame < tutFrameRate){
			if(player_cache.transform.position.x > -9 && player_cache.transform.position.x < 11)
                attack_cache.color = white;
			else
                attack_cache.color = blank;

			if(player_cache.transform.position.x > 12 && player_cache.transform.position.x < 30){
                dj_cache.color = white;
			}
			else{
                dj_cache.color = blank;
			}

			if(player_cache.transform.position.x > 31 && player_cache.transform.position.x < 60){
                mk_cache.color = white;
			}
			else{
                mk_cache.color = blank;
			}

		}
		else{
            attack_cache.color = blank;
            dj_cache.color = blank;
            mk_cache.color = blank;
		}


		// 16 * 1.2 = 19.2, so the reset happens at 20.
		if(tutFrame > tutFrameRate*1.2f){
			tutFrame = 0;
		}
		
		}
		else{
			Destroy(this.gameObject);
		}
	}
}
