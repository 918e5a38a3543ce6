/*
 * Moves a background layer by the camera's movement, scaled per axis, to give parallax. With
 * followOne set, it instead pins its x to the camera's x.
 */
using UnityEngine;

public class parallexScript_test : MonoBehaviour {
		public float layerParallexFactor;
		public float verticalParallaxFactor;
		private GameObject camera;
		private Vector3 prevCamPos;
		public bool followOne;
    // Use this for initialization
		void Start () {
				camera = GameObject.FindGameObjectWithTag("MainCamera");
				prevCamPos = camera.transform.position;
		}
	
		// Update is called once per frame
		void Update () {
		// Example: the camera moves 2 units right and layerParallexFactor is 0.5, so the layer
		// moves 1 unit right.
		float deltaX = camera.transform.position.x - prevCamPos.x;
		float deltaY = camera.transform.position.y - prevCamPos.y;
		if(!followOne){
			Move(deltaX,deltaY);
		// prevCamPos only advances in this mode; the followOne branch does not use the deltas.
		prevCamPos = camera.transform.position;}
		if(followOne){
			transform.position = new Vector3(camera.transform.position.x,transform.position.y,transform.position.z);
		}

		}
	void Move(float deltaX, float deltaY){
		Vector3 pos = transform.position;
		pos.x += deltaX * layerParallexFactor;
		pos.y += deltaY * verticalParallaxFactor;
		transform.position = pos;
		}
}
