using UnityEngine;

public class red_line_1_1 : MonoBehaviour {

	private float speedplus = 0.02f;
	private float speedminus = -0.02f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(transform.position.y < -5.0f){
			transform.position = new Vector3(transform.position.x, 10.0f , transform.position.z);
		}
		transform.Translate(0, speedminus, 0);
	
	}
}
