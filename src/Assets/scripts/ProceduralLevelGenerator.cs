using UnityEngine;

public class ProceduralLevelGenerator : MonoBehaviour {

	public int currentFloor;
	public GameObject[] floorPrefabs;
	public float floorHeight = 15f;

	private playerHealth playerHealth_cache;
	private int floorSet;

	// Use this for initialization
	void Start () {
		playerHealth_cache = GameObject.FindGameObjectWithTag("Player").GetComponent<playerHealth>();
	}

	// Update is called once per frame
	void Update () {
		// elevatorScript raises currentFloor: the player's follows
		if (currentFloor != floorSet) {
			floorSet = currentFloor;
			playerHealth_cache.currentFloor = currentFloor;
		}
	}

	// builds floors currentFloor and currentFloor + 1 above the generator
	public void makeLevels() {
		for (int k = currentFloor; k <= currentFloor + 1; k++) {
			GameObject floor = (GameObject)Instantiate(floorPrefabs[k % floorPrefabs.Length]);
			floor.transform.position = transform.position + new Vector3(0, k * floorHeight, 0);
			floor.transform.parent = transform;
		}
	}
}
