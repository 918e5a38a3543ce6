using UnityEngine;
using System.Collections;

public class HorizontalLevelGenerator : MonoBehaviour {

	public int currentFloor;
	public GameObject[] levelSections;

	private playerHealth playerHealth_cache;
	private int floorSet;

	// Use this for initialization
	void Start () {
		playerHealth_cache = GameObject.FindGameObjectWithTag("Player").GetComponent<playerHealth>();
	}

	// Update is called once per frame
	void Update () {
		// newLevelTrigger raises currentFloor: the player's follows
		if (currentFloor != floorSet) {
			floorSet = currentFloor;
			playerHealth_cache.currentFloor = currentFloor;
		}
	}

	// the next section starts at the trigger, which stands at the end of the last one
	public IEnumerator makeLevels(GameObject trigger) {
		yield return null;
		GameObject section = (GameObject)Instantiate(levelSections[Random.Range(0, levelSections.Length)]);
		section.transform.position = new Vector3(trigger.transform.position.x, transform.position.y, transform.position.z);
		section.transform.parent = transform;
	}
}
