using UnityEngine;

public class ball_script_1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		script_2.balDestroyed = true;
		Destroy(gameObject);
	}
}
