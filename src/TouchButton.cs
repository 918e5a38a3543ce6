/*
 * Activates testGameObject while a stationary touch has been within 50 units of this object's
 * position, and deactivates it when a touch ends.
 */
using UnityEngine;

public class TouchButton : MonoBehaviour {

	bool buttonPressed;

	public GameObject testGameObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < Input.touchCount; ++i) {
			Touch touch = Input.GetTouch(i);
			Vector2 buttonPosition = transform.position;
			float distance = Vector2.Distance (touch.position, buttonPosition);
			if (Input.GetTouch(i).phase == TouchPhase.Stationary)
			{
				if (distance < 50)
				{
					buttonPressed = true;
				}
				print("something");
			}
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				// Any ending touch clears the press, even one far from the button.
				buttonPressed = false;
			}
		}

		if (buttonPressed)
			testGameObject.SetActive (true);
		else
			testGameObject.SetActive (false);
			
	}
}
