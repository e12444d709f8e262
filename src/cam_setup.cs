/*
 * Sets the main camera's orthographic half-height to 5.8 world units once, at scene start.
 */
using UnityEngine;

public class cam_setup : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Camera.main.orthographicSize = 5.8f;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
