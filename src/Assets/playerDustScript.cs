/*
 * Drives the animator's landed flag. Ground contact sets it and restarts a frame count, and Update
 * clears it once more than 10 frames have passed, which gives 11 updates with landed true.
 */
using UnityEngine;

public class playerDustScript : MonoBehaviour {
		public Animator anim;
		public bool animationPlayed;
		public bool landed;
		private int frameCount;
    // Use this for initialization
    void Start() {}

    // Update is called once per frame
    void Update() {
				if (landed && frameCount > 10) {
						landed = false;
				}
		anim.SetBool ("landed", landed);
		frameCount++;
    }
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Ground") {
			animationPlayed = false;
			landed = true;
			frameCount = 0;
		}
	}
}
