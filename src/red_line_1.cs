/*
 * Scrolls this red line down each frame, faster on higher levels. It wraps from below y -5 back up
 * to y 10 and halts while the shared game flag is true.
 */
using UnityEngine;







public class red_line_1 : MonoBehaviour {

    GameObject explose;
	public GameObject swipeObj;
	float speedplus=0.02f;
	float speedminus=-0.02f;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
      if (transform.position.y < -5)
	{
		transform.position=new Vector3(transform.position.x, 10, transform.position.z);
	}
	if(MyGlobalSpeedController.SharedInstance.game==false)
	{
	// With current_level 0 or unset, the step is -0.02; at level 1 it is -0.028 units per frame.
	transform.Translate(0,speedminus-(PlayerPrefs.GetInt("current_level")*0.008f),0);}	
		



    }

}
