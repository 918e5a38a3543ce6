/*
 * Fires the kill-combo attack from the X key or a touch near the button's screen position. When
 * the combo is reached and the player is alive, it resets the combo to 10, spawns coinCount flying
 * coins spaced evenly around a circle, and starts the combo cool-off.
 */
using UnityEngine;

public class powerupButton : MonoBehaviour {
		
		private GameObject player;
		private GameObject cam;
		public GameObject coinPrefab;
		public int coinCount;
		private Vector2 buttonTouchLoc;
		// Use this for initialization
		void Start () {
				player = GameObject.FindGameObjectWithTag ("Player");
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		// The button's screen position is computed once, so it won't follow later camera movement.
		buttonTouchLoc = cam.GetComponent<Camera> ().WorldToScreenPoint (transform.position);
				// A purchased coin shield raises the coins to 6 for this run. The flag is cleared,
				// so the next Start gets 3.
				if(UnityEngine.PlayerPrefs.GetInt("coinShieldPurchased") == 1){
					coinCount = 6;
					UnityEngine.PlayerPrefs.SetInt("coinShieldPurchased",0);
				} else {
					coinCount = 3;
				}
		}
	
		// Update is called once per frame
		void Update () {

				if(Input.GetKeyDown("x")){
						PowerUpPressed ();
					}
				for (int i = 0; i < Input.touchCount; i++) {
						Touch myTouch = Input.GetTouch (i);
						Vector2 touchLocation = myTouch.position;
						print(touchLocation);
						// Screen.width / 10 is integer division, so a 1920-wide screen gives a
						// 192-pixel radius. A held touch calls this every frame, but clearing
						// killComboReached makes the repeat calls do nothing.
						if (Vector2.Distance (touchLocation, buttonTouchLoc) < Screen.width / 10) {
								print ("powerup touched");
								PowerUpPressed ();
						}
				}

		}
		void PowerUpPressed(){
				if (player.GetComponent<playerHealth> ().killComboReached == true && player.GetComponent<playerHealth> ().dead == false) {
						player.GetComponent<playerHealth> ().killComboReached = false;
						player.GetComponent<playerHealth> ().killCombo = 10;
						coinPrefab.GetComponent<flyingCoin> ().killComboAttack = true;
						for (int i = 0; i < coinCount; i++) {
								// Spaces the coins evenly: with 3 coins the angles are 0, 2π/3 and
								// 4π/3 radians. The prefab is edited before each Instantiate, so
								// each clone is made from the prefab as it stands at that moment.
								coinPrefab.GetComponent<flyingCoin> ().angle = 2 * Mathf.PI / coinCount * i;
								coinPrefab.GetComponent<flyingCoin> ().rate = .3f;
								coinPrefab.GetComponent<flyingCoin> ().radius = 1.5f;
				
								GameObject coin = (GameObject)Instantiate (coinPrefab);
							
								
						}
						player.GetComponent<playerHealth> ().killComboCooloff = true;
				}
		}
}
