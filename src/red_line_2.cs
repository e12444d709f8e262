/*
 * Scrolls this red line up each frame, faster on higher levels. It wraps from above y 7 back down
 * to y -5 and halts while the shared game flag is true.
 */
using UnityEngine;







public class red_line_2 : MonoBehaviour {

    GameObject explose;
	float speedplus=0.02f;
	float speedminus=0.02f;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
      if (transform.position.y > 7)
	{
		transform.position=new Vector3(transform.position.x, -5, transform.position.z);
	}
	if(MyGlobalSpeedController.SharedInstance.game==false)
	{
	// At current_level 2 the step is 0.02 + 2 * 0.008 = 0.036 units per frame.
	transform.Translate(0,speedplus+(PlayerPrefs.GetInt("current_level")*0.008f),0);}	
		



    }

}
