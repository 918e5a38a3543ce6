using UnityEngine;

public class levelTransportTest : MonoBehaviour {
		public int levelNum;
		// Use this for initialization
		void Start () {

		}
	
		// Update is called once per frame
		void Update () {

		}
/// <summary>
/// Any 2D collision, not only one with the player, loads the scene at build index levelNum.
/// </summary>
void OnCollisionEnter2D(Collision2D col){
	print("box");
	Application.LoadLevel(levelNum);
}
}
