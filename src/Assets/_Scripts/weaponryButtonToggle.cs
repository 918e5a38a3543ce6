/*
 * Makes this Button show or hide weaponryCanvas, which starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class weaponryButtonToggle : MonoBehaviour {

	public GameObject weaponryCanvas;

	void Start () {
		GetComponent<Button>().onClick.AddListener(toggleCanvas);
		weaponryCanvas.SetActive(false);
	}//start

	void Update () {
	}//update

	void toggleCanvas(){
		// Uses activeInHierarchy, so a canvas under an inactive parent reads as false and is
		// switched on.
		weaponryCanvas.SetActive(!weaponryCanvas.activeInHierarchy);
	}//toggleCanvas
}//class
