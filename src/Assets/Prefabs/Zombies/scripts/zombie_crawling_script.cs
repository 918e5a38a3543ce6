/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class zombie_crawling_script : MonoBehaviour {

    void Start () {
    }

    void Update () {
    }

}
