/*
 * A component whose Start and Update do nothing; it only exposes a swipeObj field that can be
 * assigned in the Inspector.
 */
using UnityEngine;







public class dangerline : MonoBehaviour {

    GameObject explose;
	public GameObject swipeObj;
	float speedplus=0.02f;
	float speedminus=-0.02f;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {


    }

}
