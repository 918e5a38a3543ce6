/*
 * Keeps the orthographic camera on the player's x at a fixed height while the player is alive. It
 * sets a larger view with a black bar on iPad models. Player components are cached in Start, so
 * Update relies on Start having run first.
 */
using UnityEngine;

public class cameraMovement : MonoBehaviour {

	public GameObject player;

	public GameObject bgm;
	public GameObject ipadBlackBar;

	private ContainerMove containerMove_cache;
	private playerHealth playerHealth_cache;

	public float cameraXThreshold = 0.5f;
	public float cameraYThreshold = 2.5f;
	public float cameraX = 0f;
	public float cameraY = 0f;
	public float cameraZ = 0f;
	public float cameraYOffset = 0f;

	public float cameraTrackingSpeed = 0f;

	private float playerCameraHeightDiff;

	void Awake() {
		if (SystemInfo.deviceModel.Contains ("iPad")) {
			ipadBlackBar.SetActive (true);
			// Awake runs before any Start, so the view size is decided before the scene starts
			// tracking.
			GetComponent<Camera> ().orthographicSize = 11.9f; //raising size so we see more
		} else {
			ipadBlackBar.SetActive (false);
			GetComponent<Camera> ().orthographicSize = 9f; 
		}
	}

	// Use this for initialization
	void Start () {
		float playerY = player.transform.position.y;

		cameraX = player.transform.position.x;
		cameraZ = transform.position.z;

		if (Application.loadedLevelName == "firstBoss") 
		{
			cameraY = -9;
		}
			
		playerCameraHeightDiff = transform.position.y - Mathf.Abs(playerY); 

		// Restarts the background music from the beginning each time the scene starts.
		bgm.GetComponent<AudioSource> ().time = 0;

		containerMove_cache = player.GetComponent<ContainerMove> ();
		playerHealth_cache = player.GetComponent<playerHealth> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Measures the speed above the 0.05 base. For example, a moveSpeed of 0.15 gives 0.1.
		cameraTrackingSpeed = containerMove_cache.moveSpeed - 0.05f;//.05f is base moveSpeed
		float playerY = player.transform.position.y;
		playerCameraHeightDiff = transform.position.y - playerY; 

		// Once the player is dead, the camera stops moving and holds its last position.
		if (!playerHealth_cache.dead) {
			transform.position = new Vector3 (player.transform.position.x, 17.36559f, cameraZ);
		}
	}

	/// <summary>
	/// Widens the view by one world unit each call. decreaseSize below undoes one step.
	/// </summary>
	public void increaseSize()
	{
		GetComponent<Camera> ().orthographicSize += 1;
	}

	public void decreaseSize()
	{
		GetComponent<Camera> ().orthographicSize -= 1;
	}

}
