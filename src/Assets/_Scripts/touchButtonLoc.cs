/*
 * At Start, places the on-screen controls in world space by turning screen percentages into points
 * through this object's Camera at depth 2. The iPad layout sits higher and brings the left and
 * right pairs closer to the edges.
 */
using UnityEngine;

public class touchButtonLoc : MonoBehaviour {
	
	public GameObject left;
	public GameObject right;
	public GameObject one;
	public GameObject two;
	public GameObject arcButton;
	
	void Start () {
		if(SystemInfo.deviceModel.Contains("iPad")){
			// Integer maths truncates, e.g. width 1920 gives 10*1920/100 = 192 px; the z value 2
			// is the distance from the camera.
			left.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((10*Screen.width/100),(20*Screen.height/100),2));
			right.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((25*Screen.width/100),(20*Screen.height/100),2));
			one.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((75*Screen.width/100),(20*Screen.height/100),2));
			two.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((90*Screen.width/100),(20*Screen.height/100),2));
			
			arcButton.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((90*Screen.width/100),(43*Screen.height/100),2));
		}
		else{
			// Other devices: buttons at 15% height with right and one at 30% and 70% width; the
			// arc button is at 38% height.
			left.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((10*Screen.width/100),(15*Screen.height/100),2));
			right.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((30*Screen.width/100),(15*Screen.height/100),2));
			one.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((70*Screen.width/100),(15*Screen.height/100),2));
			two.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((90*Screen.width/100),(15*Screen.height/100),2));
			
			arcButton.transform.position = this.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((90*Screen.width/100),(38*Screen.height/100),2));
		}
	}
	
	void Update () {
	}
}
