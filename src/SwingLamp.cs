using UnityEngine;

public class SwingLamp : MonoBehaviour {

	float swingAngle;

	float sinValue;
	
	public float swingSpeed;

	public float swingRange;

	// Use this for initialization
	void Start () {

		// A random phase and speed keep lamps out of step. The Inspector value of swingSpeed is
		// overwritten.
		sinValue = Random.Range(-50f, 50f);
        swingSpeed = Random.Range(0.01f, 0.02f);
	
	}
	
	// Update is called once per frame
	void Update () {

		// The angle is in degrees within ±swingRange. It advances per frame, so swing speed
		// depends on frame rate.
		swingAngle = Mathf.Sin (sinValue) * swingRange;
	
		this.transform.rotation = Quaternion.Euler (0.0f, 0.0f, swingAngle);
		sinValue += swingSpeed;
	
	}
}
