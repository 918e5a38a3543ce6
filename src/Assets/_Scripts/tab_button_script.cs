/*
 * highlight makes the Image fully opaque; unhighlight sets its alpha to alphaNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class tab_button_script : MonoBehaviour {
	
	public float alphaNum;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public void highlight(){
		this.GetComponent<Image> ().color = new Color(1, 1, 1, 1);
	}
	public void unhighlight(){
		this.GetComponent<Image> ().color = new Color(1, 1, 1, alphaNum);
	}
}
