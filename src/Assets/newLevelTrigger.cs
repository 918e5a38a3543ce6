/*
 * When the player enters this trigger, it advances the level generator's floor counter and starts
 * the generator's makeLevels coroutine with this trigger's object. It then disables its own box
 * collider so it fires only once.
 */
using UnityEngine;

public class newLevelTrigger : MonoBehaviour {
    private float closeWallTimer;
    private bool wallTriggered;
    private GameObject player;
    private Vector3 playerStartPos;
    private Vector3 playerEndPos;
    private float time;
    private HorizontalLevelGenerator levelGen_cache;
    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        levelGen_cache = GameObject.FindGameObjectWithTag("HorizontalLevelGenerator").GetComponent<HorizontalLevelGenerator>();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Player") {
            levelGen_cache.currentFloor++;
            // The coroutine runs on this component, so it stops if this object is destroyed or
            // deactivated.
            StartCoroutine(levelGen_cache.makeLevels(gameObject));
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
