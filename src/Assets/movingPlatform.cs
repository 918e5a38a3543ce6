/*
 * Keeps a platform at or above a fixed height. While floating is set, it bobs the platform by
 * adding a small sine offset to its y each frame. Touching the player turns its gravity off.
 * Touching the ground turns gravity back on and ends the floating.
 */
using UnityEngine;

public class movingPlatform : MonoBehaviour {

	public bool floating;

	private float sinVal;
	private float floatingVal;
	private float sinIncrement = .05f;
	private float sinScale = .02f;
	// Use this for initialization
	void Start () {
				// Gives each platform a random starting phase, so platforms don't bob in step.
				sinVal = UnityEngine.Random.Range(0f,2f);
		}
	
		// Update is called once per frame
		void Update () {
				sinVal += sinIncrement;
				if (transform.position.y < 9.634548f) {
						transform.position = new Vector3 (transform.position.x, 9.634548f, transform.position.z);
				}
				if (floating) {
						floatingVal = sinScale * Mathf.Sin (sinVal);
						transform.position = new Vector3 (transform.position.x, transform.position.y + floatingVal, transform.position.z);
				}
		}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
						GetComponent<Rigidbody2D> ().gravityScale = 0;
				}
		if (col.gameObject.tag == "Ground") {
			GetComponent<Rigidbody2D>().gravityScale = 1;
			floating = false;
		}
	}
}
