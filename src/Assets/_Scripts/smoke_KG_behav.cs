/*
 * Moves a smoke object along x relative to the main camera, depending on
 * applicationScript.gameMode. In mode 0 it sits 24–25 units behind the camera with Perlin-noise
 * jitter. In mode 1, while time runs, it drifts right by noise scaled by randomNum. When the
 * player dies the smoke fades and its collider is disabled.
 */
using UnityEngine;

public class smoke_KG_behav : MonoBehaviour {
	private float noiseX;
	private float noiseY;
	private float offsetX;
	
	public float maxDistanceToCam;
	public float maxMovingSpeed;
	public float randomNum;
	
	private GameObject camera;
	private GameObject player;
	private playerHealth playerHealthCache;
	private Collider2D collider2d_cache;
	private SpriteRenderer sr;
	private applicationScript app_script_cache;

	private float alpha = 0.5f;
	
	void Start () {
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		player = GameObject.FindGameObjectWithTag("Player");
		offsetX = transform.position.x;
		playerHealthCache = player.GetComponent<playerHealth>();
		collider2d_cache = GetComponent<Collider2D>();
		sr = GetComponent<SpriteRenderer> ();
		app_script_cache = GameObject.FindGameObjectWithTag ("Application").GetComponent<applicationScript> ();
	}
	


	void Update () {
		noiseX += Random.Range(0, 0.05f);
		noiseY += Random.Range(0, 0.1f);
		
		
		float distance = camera.transform.position.x - transform.position.x;
		
		// Alternates by 200-unit stretch of player x: e.g. x 250 gives 1, which is odd, so offset
		// 0.3; x 450 gives 2, so offset 0.4.
		if(Mathf.FloorToInt(player.transform.position.x)/200 % 2 == 1){
			// Logistic curve of how far the smoke has moved from its start: at 0 it is about
			// 0.018, so randomNum is about 0.3045, rising toward the offset plus 0.25.
			randomNum = (1 / (1 + Mathf.Pow(2.7182817f,-( (transform.position.x - offsetX)/500 - 4f)))) * 0.25f + 0.3f;
		}
		else{
			randomNum =  (1 / (1 + Mathf.Pow(2.7182817f,-( (transform.position.x - offsetX)/500 - 4f)))) * 0.25f + 0.4f;
		}
		// Before player x 100 the lowest offset, 0.25, overrides both.
		if(Mathf.FloorToInt(player.transform.position.x) < 100){
					
			randomNum = (1 / (1 + Mathf.Pow(2.7182817f,-( (transform.position.x - offsetX)/500 - 4f)))) * 0.25f + 0.25f;
		}
		
		// Keeps the smoke no more than maxDistanceToCam behind the camera.
		if(distance > maxDistanceToCam){
			transform.position = new Vector3(camera.transform.position.x - maxDistanceToCam, transform.position.y, transform.position.z);
		}
		if(playerHealthCache.dead){
			
			randomNum = 0.5f;
			alpha = alpha - 0.01f;
			collider2d_cache.enabled = false;
			sr.color = new Color(1, 1, 1, alpha);
		}


		if(app_script_cache.gameMode == 0){
			float val = 25f - (Mathf.PerlinNoise(noiseX, noiseY)*1f);
			transform.position = new Vector3(camera.transform.position.x - (val), transform.position.y, transform.position.z);
				
		}//playing

		if(app_script_cache.gameMode == 1 && Time.timeScale > 0){
			float force = Mathf.PerlinNoise(noiseX, noiseY) * randomNum;

			// Stops pushing once the smoke is more than 35 units ahead of the camera.
			if(distance < -35f){
				force = 0;
			}
			transform.position = new Vector3(transform.position.x + force, transform.position.y, transform.position.z);
			
		}//ready
		

	}//update
}//class
