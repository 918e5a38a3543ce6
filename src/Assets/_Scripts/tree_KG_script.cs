/*
 * At Start, gives this tree a random sorting order of -23 or -22 and the matching parallax factor
 * on parallexScript_test, then one of four sprites.
 */
using UnityEngine;

public class tree_KG_script : MonoBehaviour {
	public Sprite tree1;
	public Sprite tree2;
	public Sprite tree3;
	public Sprite tree4;
	
	void Start () {
		// Integer Random.Range excludes the maximum, so the result is -23 or -22.
		this.GetComponent<SpriteRenderer>().sortingOrder = Mathf.FloorToInt(Random.Range(-23, -21));

		if(this.GetComponent<SpriteRenderer>().sortingOrder == -22){
			this.GetComponent<parallexScript_test>().layerParallexFactor = 0.6f;
		}
		if(this.GetComponent<SpriteRenderer>().sortingOrder == -23){
			this.GetComponent<parallexScript_test>().layerParallexFactor = 0.605f;
		}
		
		// Gives 0–3, so exactly one case matches.
		int rand = Mathf.FloorToInt(Random.Range(0, 4));
		switch(rand){
		case 0:
			this.GetComponent<SpriteRenderer>().sprite = this.tree1;
			break;
		case 1:
			this.GetComponent<SpriteRenderer>().sprite = this.tree2;
			break;
		case 2:
			this.GetComponent<SpriteRenderer>().sprite = this.tree3;
			break;
		case 3:
			this.GetComponent<SpriteRenderer>().sprite = this.tree4;
			break;
		}
	}//start
	
	void Update () {
	
	}//update
}
