/*
 * Makes a disco ball follow the player's x at a fixed height while it spins, and jumps its sparkle
 * children to new random spots every few frames.
 */
using UnityEngine;

public class discoBall_script : MonoBehaviour {

	private GameObject player;

	private float spinAngle;
	public float spinIncrement;
	public float yHeight;

	private float sparkleCount;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		// This call needs at least two children, or GetChild(1) throws.
		print (transform.GetChild (1).name);
	}

	// Update is called once per frame
	void Update () {

		//random sparkle pos refresher
		sparkleCount++;
		// The counter exceeds 5 on the sixth frame, so sparkles move every 6 frames. The loop
		// starts at 1, so child 0 stays put.
		if (sparkleCount > 5f) 
		{
			for (int i = 1; i < transform.childCount; i++)
			{
				transform.GetChild (i).localPosition = new Vector2 (Random.Range(-3f, 3f), Random.Range(-3f, 3f));
			}
			sparkleCount = 0;
		}

		// The spin is per frame, so its speed follows the frame rate.
		spinAngle += spinIncrement;
		transform.position = new Vector3 (player.transform.position.x, yHeight, -2f);
		transform.eulerAngles = new Vector3 (0, 0, spinAngle);
	}
}
