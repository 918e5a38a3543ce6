/*
 * Turns sunmoonGroup about z at the player's x each frame and tints the camera background from r
 * and b, which change as the angle moves; g stays 0. Each step adds a share of the angle's
 * distance from the nearest of 0, 180 or 360, so the angle lingers near those points. The 60–120
 * and 240–300 ranges are jumped over.
 */
using UnityEngine;

public class skycolour_script : MonoBehaviour {
	public GameObject sunmoonGroup;
	public float zAngle;
	public float spinSpeed;
	public float spinDiv;

	private GameObject player;
	private float xPos;

	private bool flip;
	private Camera cam;

	private float r,g,b;

	void Start(){
		player = GameObject.FindGameObjectWithTag("Player");
		r = 0;
		g = 0;
		b = 0;
		cam = this.GetComponent<Camera>();
	}

	void Update(){

		zAngle += spinSpeed;
		xPos = player.transform.position.x;

		if(zAngle > 300){
			zAngle = zAngle + (Mathf.Abs(360-zAngle)/spinDiv);
			r = r - (360-zAngle)/67000;
			b = b - (360-zAngle)/65000;
		}
		if(zAngle < 60){
			zAngle = zAngle + (Mathf.Abs(0-zAngle)/spinDiv);
			r = r - (0 - zAngle)/67000;
			b = b - (0 - zAngle)/65000;
		}
		if(zAngle > 120 && zAngle < 240){
			zAngle = zAngle + (Mathf.Abs(180-zAngle)/spinDiv);
			r = r + (180-zAngle)/67000;
			b = b + (180-zAngle)/65000;
		}
		if(zAngle > 60 && zAngle < 120){
			zAngle = 120;
		}
		if(zAngle > 240 && zAngle < 300){
			zAngle = 300;
		}
		// Past 360 the angle resets to 0 and does not keep the remainder.
		if(zAngle > 360){
			zAngle = 0;
		}
		
		 
		sunmoonGroup.transform.position = new Vector3(xPos, 0, 0);
		sunmoonGroup.transform.eulerAngles = new Vector3(0,0, zAngle);

		cam.backgroundColor = new Color(r, g, b);
	}//update
}//class
