/*
 * Runs a one-way elevator ride. When the player enters the trigger, the floor counter rises and
 * the player is centred. FixedUpdate then closes the entry doors while a timer runs, lifts the
 * player once the timer passes elevatorTimerDone, and slides the exit doors open until openTimer
 * passes openTimerTime. ContainerMove is off during each door phase and back on after.
 * elevatorRunning and openDoorBool are never set back to true, so each phase happens once per
 * elevator.
 */
using UnityEngine;
using UnityEngine.UI;

public class elevatorScript : MonoBehaviour {

  public float teleportHeight;
  public float elevatorTimerDone;
  float elevatorTimer;
  bool timerRunning;
  public float doorSpeed;
  GameObject player;

  bool elevatorRunning = true;
  float openTimer;
  public float openTimerTime;
  bool openDoorBool = true;

  public float greyness;

  public GameObject leftDoor;
  public GameObject rightDoor;
  public GameObject leftDoorExit;
  public GameObject rightDoorExit;

  public GameObject enterShell;
  public GameObject exitShell;

  // Start is called before the first frame update
  void Start() {
    player = GameObject.FindGameObjectWithTag("Player");
    // Overwrites any Inspector value, so the exit is always 15 units above this elevator.
    teleportHeight = this.transform.position.y + 15;

    SpriteRenderer[] sprites = GetComponentsInChildren<SpriteRenderer>();
    foreach (var sprite in sprites) {
      sprite.color = new Color(greyness, greyness, greyness, 1f);
    }
  }

  // Update is called once per frame
  void Update() {

  }

  void FixedUpdate() {
    if (timerRunning) {
      // Counts fixed steps, not seconds: elevatorTimerDone = 2 is passed after about twenty steps.
      elevatorTimer += 0.1f;
      // Entry doors get colliders and sorting order 20, with the shell drawn over them at 21.
      leftDoor.GetComponent<BoxCollider2D>().enabled = true;
      leftDoor.GetComponent<SpriteRenderer>().sortingOrder = 20;
      rightDoor.GetComponent<BoxCollider2D>().enabled = true;
      rightDoor.GetComponent<SpriteRenderer>().sortingOrder = 20;
      enterShell.GetComponent<SpriteRenderer>().sortingOrder = 21;
      player.GetComponent<ContainerMove>().enabled = false;
      leftDoor.transform.position = new Vector3(leftDoor.transform.position.x + doorSpeed, leftDoor.transform.position.y, leftDoor.transform.position.z);
      rightDoor.transform.position = new Vector3(rightDoor.transform.position.x - doorSpeed, rightDoor.transform.position.y, rightDoor.transform.position.z);
    }

    // Clearing elevatorRunning and timerRunning stops the door closing and this block.
    // elevatorTimer stays above the threshold, which unlocks the exit phase below.
    if (elevatorTimer > elevatorTimerDone && elevatorRunning) {
      var playerY = player.gameObject.transform.position.y;
      var playerX = player.gameObject.transform.position.x;
      var playerZ = player.gameObject.transform.position.z;
      player.gameObject.transform.position = new Vector3(playerX, teleportHeight, playerZ);
      elevatorRunning = false;
      timerRunning = false;

      player.GetComponent<ContainerMove>().enabled = true;
    }
    if (elevatorTimer > elevatorTimerDone && !elevatorRunning && openDoorBool) {
      openTimer += 0.1f;
      player.GetComponent<ContainerMove>().enabled = false;
      leftDoorExit.transform.position = new Vector3(leftDoorExit.transform.position.x - doorSpeed, leftDoorExit.transform.position.y, leftDoorExit.transform.position.z);
      rightDoorExit.transform.position = new Vector3(rightDoorExit.transform.position.x + doorSpeed, rightDoorExit.transform.position.y, rightDoorExit.transform.position.z);
    }

    // Keeps running on every later step. The exit doors stay without colliders and sorted behind
    // (0, shell 1), and movement stays enabled.
    if (openTimer > openTimerTime) {
      openDoorBool = false;
      leftDoorExit.GetComponent<BoxCollider2D>().enabled = false;
      leftDoorExit.GetComponent<SpriteRenderer>().sortingOrder = 0;
      rightDoorExit.GetComponent<BoxCollider2D>().enabled = false;
      rightDoorExit.GetComponent<SpriteRenderer>().sortingOrder = 0;
      exitShell.GetComponent<SpriteRenderer>().sortingOrder = 1;
      player.GetComponent<ContainerMove>().enabled = true;
    }
  }

  void OnTriggerEnter2D(Collider2D other) {

    if (other.gameObject.tag == "Player") {
      timerRunning = true;

      GameObject.FindGameObjectWithTag("LevelGenerator").GetComponent<ProceduralLevelGenerator>().currentFloor++;
      print(GameObject.FindGameObjectWithTag("LevelGenerator").GetComponent<ProceduralLevelGenerator>().currentFloor);
      // Every second floor (2, 4, 6...) calls makeLevels.
      if (GameObject.FindGameObjectWithTag("LevelGenerator").GetComponent<ProceduralLevelGenerator>().currentFloor % 2 == 0) {
        GameObject.FindGameObjectWithTag("LevelGenerator").GetComponent<ProceduralLevelGenerator>().makeLevels();
      }
      // Centres the player on the elevator horizontally and keeps their height.
      player.gameObject.transform.position = new Vector3(this.transform.position.x, player.gameObject.transform.position.y, player.gameObject.transform.position.z);
    }
  }
}
