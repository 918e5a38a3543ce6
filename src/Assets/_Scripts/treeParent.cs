/*
 * At Start, builds a row of numOfTrees sprite copies under this object, each with treeSprite,
 * spriteOrder, the given scale and one shared colour.
 */
using UnityEngine;

public class treeParent : MonoBehaviour {

	public GameObject treeSpriteObject;
	public Sprite treeSprite;
	public int spriteOrder;
	public int numOfTrees;

	public float xScale;
	public float yScale;
	public float xSpacing;
	public float r;
	public float g;
	public float b;
	public float a;

	private GameObject[] trees;

	void Start () {
		trees = new GameObject[numOfTrees];
        for(int i = 0; i < numOfTrees; i++)
        {
			GameObject treeSprite = Instantiate(treeSpriteObject) as GameObject;
            treeSprite.GetComponent<SpriteRenderer>().sprite = this.treeSprite;
			treeSprite.GetComponent<SpriteRenderer>().sortingOrder = spriteOrder;
			treeSprite.transform.SetParent(this.transform);

			// Spacing is multiplied by xScale so gaps grow with tree width, e.g. xSpacing 2,
			// xScale 1.5 and i 3 give an x offset of 9.
			Vector3 spacing = new Vector3(xSpacing * i * xScale, 0, 0);

			treeSprite.transform.position = spacing + this.transform.position;
			treeSprite.transform.localScale = new Vector3(xScale, yScale, 1);
			trees[i] = treeSprite;
        }
        // Colour is applied in a second pass over the filled array.
        foreach (GameObject treeS in trees)
        {
			treeS.GetComponent<SpriteRenderer>().color = new Color(r, g, b, a);
        }
    }//start

	void Update () {
	
	}//update
}
