/*
 * Plays a frame-sequence splash once per install. Awake loads 61 textures from Resources as
 * sprites, and Start shows the object only while the PlayerPrefs "splash" flag is 0, then sets it.
 * Update shows one sprite per frame from index 10 and deactivates the object once the counter
 * passes 45.
 */
using UnityEngine;
using UnityEngine.UI;

public class splash_script : MonoBehaviour {


	private int frameCounter = 0;
	public GameObject splashImageObj;
	private Image splashImageCompo;

	private Sprite[] sprites;

	void Awake(){
		sprites = new Sprite[61];
		for(int i = 0; i < sprites.Length; i++){
			string directory;

			// Zero-pads to six digits, e.g. frame-000007 and frame-000042.
			if(i < 10)
				directory = "720p/frame-00000" + i;
			else
				directory = "720p/frame-0000" + i;
			Texture2D texture;
			
			try{
				texture = Resources.Load(directory) as Texture2D;
				Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height) , new Vector2(0, 0));
				sprites[i] = sprite;
			}
			catch{
				print("casting error");
			}
		}
	}
	
	void Start () {
		if(PlayerPrefs.GetInt("splash") == 0){
			this.gameObject.SetActive(true);
			frameCounter = 0;
			PlayerPrefs.SetInt("splash", 1);
		}
		else{
			this.gameObject.SetActive(false);
		}
		splashImageCompo = splashImageObj.GetComponent<Image>();
	}
	
	void Update () {
		// The offset of 10 skips the first frames; the last sprite shown is index 56, when the
		// counter is 46.
		splashImageCompo.sprite = sprites[frameCounter+10];


		if(frameCounter > 45){
			this.gameObject.SetActive(false);
		}

		frameCounter++;
	}
}//class
