/*
 * Turns touches into virtual button flags that other scripts read. A touch counts on a button when
 * it lies within a tenth of the screen width of that button's screen position, which is measured
 * once in Start. Each touch is also passed to findClosestObject, which picks a tagged movable
 * platform and drags it to the touch's world position. Two lockup timers advance a fixed 1/30 per
 * frame and release jump and attack when no new press arrives in time.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour {
	
	public  bool leftButton, rightButton, jumpButton, attackButton, specialAttackButton;
	public GameObject left, right, one, two, three;
	
	GameObject cam;
	Vector2 leftLoc, rightLoc, oneLoc, twoLoc, threeLoc;
	public Vector2 touchPos;
	Vector2 centerOfScreen;
	
	/// <summary>
	/// Grows by 1/30 on each frame the jump touch begins, stays or moves, and returns to 0 on
	/// release or lockup.
	/// </summary>
	public float touchJumpTimer;
	
	// TIMERS
	float jumpLockupTimer, attackLockupTimer;
	
	bool android;
	
	// MOVABLE PLATFORMS
	GameObject[] movablePlatforms;
	public GameObject chosenMovingPlatform;
	public Vector3 touchToWorldLoc;
	/// <summary>
	/// Camera-to-plane distance: a camera at z = -10 gives 10, so ScreenToWorldPoint lands touches
	/// on z = 0.
	/// </summary>
	float touchDistance;
	
	//SPOTLIGHTING
	public bool spotLighting = true;
	
	
	
	
	// Use this for initialization
	void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		
		// Have each button track the screen position
		leftLoc = cam.GetComponent<Camera>().WorldToScreenPoint(left.transform.position);
		rightLoc = cam.GetComponent<Camera>().WorldToScreenPoint(right.transform.position);
		oneLoc = cam.GetComponent<Camera>().WorldToScreenPoint(one.transform.position);
		twoLoc = cam.GetComponent<Camera>().WorldToScreenPoint(two.transform.position);
		threeLoc = cam.GetComponent<Camera>().WorldToScreenPoint(three.transform.position);
		
		touchPos = new Vector2(0, 0);
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			android = true;
			
		}
		
		// Set how far away touches are from camera
		touchDistance = 0 - cam.transform.position.z;
		
		// FIND MOVING PLATFORMS
		movablePlatforms = GameObject.FindGameObjectsWithTag("MovablePlatform");
		
		centerOfScreen = new Vector2(Screen.width/2, Screen.height/2);
	}
	
	/// <summary>
	/// Each press resets its own timer. Jump is released about 25 frames (0.8 / (1/30)) after its
	/// last press, and attack about 16 frames after its last press, even while the finger is still
	/// down.
	/// </summary>
	void preventLockup(){
		// Prevent lockup of the touchjumpTimer
		if(jumpLockupTimer >.8f){
			touchJumpTimer = 0;
			jumpButton = false;
		}
		
		// Prevent lockup of the attack
		if(attackLockupTimer > .5f){
			attackButton = false;
			cam.GetComponent<Camera>().WorldToScreenPoint(left.transform.position);
			
		}
	}
	// Update is called once per frame
	void Update () {
		int i = 0;
		// Cleared every frame and set again only by a touch that began or is stationary on the
		// button, so a sliding finger counts as released.
		leftButton = false;
		rightButton = false;
		
		
		
		// ON COMPUTER
		
		bool mouseDown = Input.GetMouseButton(0);
		
		
		// A later touch can overwrite flags set by an earlier one in the same frame, and touchPos
		// and touchToWorldLoc keep the last touch.
		while(i < Input.touchCount){
			
			Touch t = Input.GetTouch(i);
			touchPos = t.position;
			
			// Find where the touch is in the game world
			touchToWorldLoc = cam.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (touchPos.x, touchPos.y, touchDistance));
			// touchToWorldLoc must be set before this call because the platform is moved to it;
			// the flag is false only on the frame the touch ends.
			findClosestObject(t.position, t.phase != TouchPhase.Ended);

			
			// The radius is Screen.width/10 in integer pixels, e.g. 192 px on a 1920-wide screen.
			if( Vector2.Distance(t.position, leftLoc) < Screen.width/10){
				
				if(Input.GetTouch(i).phase == TouchPhase.Stationary || 
				   Input.GetTouch(i).phase == TouchPhase.Began){
					
					leftButton = true;
				
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					leftButton = false;
				}
			}
			
			if( Vector2.Distance(t.position, rightLoc) < Screen.width/10){
				
				if(Input.GetTouch(i).phase == TouchPhase.Stationary || 
				   Input.GetTouch(i).phase == TouchPhase.Began){
					
					rightButton = true;
				
				}
				
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
					rightButton = false;
				}
			}
			
			if( Vector2.Distance(t.position, twoLoc) < Screen.width/10){
				
				// If button is just now pressed
				
				if(Input.GetTouch(i).phase == TouchPhase.Began){
										
					
					// Only a press made while the timer is at 0 raises jump; the held phases below
					// lower it again on the next frame.
					if(touchJumpTimer == 0){
						jumpButton = true;
					}
					
					jumpLockupTimer = 0;
					
					// Timer ticks up 
					touchJumpTimer += (1.0f/30.0f);
					
				}
				
				// If the button is being held down
				if(Input.GetTouch(i).phase == TouchPhase.Stationary || 
				   Input.GetTouch(i).phase == TouchPhase.Moved){
					
					jumpButton = false;
					
					touchJumpTimer += (1.0f/30.0f);
				

				}
					
				if(Input.GetTouch(i).phase == TouchPhase.Ended){
						
					touchJumpTimer = 0;
					jumpButton = false;
				
				}
				
				
				
				
			}
			
			// A finger that keeps moving is neither stationary nor ended, so attack stays raised
			// until preventLockup clears it.
			if( Vector2.Distance(t.position, oneLoc) < Screen.width/10){
				
				
				
				
				if(Input.GetTouch(i).phase == TouchPhase.Began){
					
					
					attackLockupTimer = 0;
					attackButton = true;
					
				}
			
					
				if(Input.GetTouch(i).phase == TouchPhase.Ended ||
				   Input.GetTouch(i).phase == TouchPhase.Stationary){
						
					attackButton = false;
				}
				
				
			}
			
			if( Vector2.Distance(t.position, threeLoc) < Screen.width/10){
				if(Input.GetTouch(i).phase == TouchPhase.Began){
					
				}
					
				if(Input.GetTouch(i).phase == TouchPhase.Ended||
				   Input.GetTouch(i).phase == TouchPhase.Stationary){
					specialAttackButton = false;
				}
				
				
				
			}

			i++;
		}
		
		// increment these timers every frame
		jumpLockupTimer += (1.0f/30.0f);
		attackLockupTimer += (1.0f/30.0f);
		
		preventLockup();
		
	}

	
	
	
	/// <summary>
	/// With nothing chosen, the first platform within the button radius is chosen. After that, any
	/// platform nearer the touch replaces it at any distance. The chosen one is dragged while the
	/// touch is down and in range, and gets its collider back when the touch ends.
	/// </summary>
	void findClosestObject(Vector2 touchPos, bool touched){
		
			foreach(GameObject mP in movablePlatforms){
				
				Vector2 mPLoc = cam.GetComponent<Camera>().WorldToScreenPoint(mP.transform.position);
				
				if(chosenMovingPlatform == null){
					if(Vector2.Distance(mPLoc, touchPos) < Screen.width/10){
						
						chosenMovingPlatform = mP;
						chosenMovingPlatform.GetComponent<movingPlatform>().floating = true;
					}
					
					
				}else{
					
					// Taken before the possible swap below, so the radius test uses the platform
					// that was chosen when this iteration began.
					Vector2 cMPLoc = cam.GetComponent<Camera>().WorldToScreenPoint(chosenMovingPlatform.transform.position);
					
					// if this new platform is closer than the current one
					if(Vector2.Distance(cMPLoc, touchPos) > Vector2.Distance(mPLoc, touchPos)){
						chosenMovingPlatform = mP;
						chosenMovingPlatform.GetComponent<movingPlatform>().floating = true;
						
					}
					
					
					
					if(Vector2.Distance(cMPLoc, touchPos) < Screen.width/10 && touched){
						
						chosenMovingPlatform.GetComponent<movingPlatform>().floating = true;
						
						// Move to where we want it
						chosenMovingPlatform.GetComponent<Rigidbody2D>().gravityScale = 0;
						chosenMovingPlatform.GetComponent<BoxCollider2D>().enabled = false;
						
						chosenMovingPlatform.transform.position = 
							new Vector3(touchToWorldLoc.x,
							           touchToWorldLoc.y,
							           -1.219595f);
						
					}
					
					// Only the collider is restored; gravityScale stays at 0 in this method.
					if(!touched){
						
						chosenMovingPlatform.GetComponent<movingPlatform>().floating = true;
						chosenMovingPlatform.GetComponent<BoxCollider2D>().enabled = true;
						
					}
					
					
					
				}
				

		
			
			
		}
	}
}
