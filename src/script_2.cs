/*
 * Spawns the ball prefab and respawns it whenever balDestroyed is set, which ball_script_1 does on
 * collision. It turns horizontal touch swipes into a 0.2-second slide of the ball two units left
 * or right. While a slide plays, paused blocks new swipes.
 */
using UnityEngine;

public class script_2 : MonoBehaviour {
	/// <summary>
	/// This is static so the ball's own script can request a respawn without a reference to this
	/// object.
	/// </summary>
	public static bool balDestroyed;
	public GUIText timeLabel;
	public GUIText levelLabel;
	private bool started;
	private int pos;
	public SphereCollider Swipe;
	private bool swiping;
	private bool eventSent; 
	private Vector2 lastPosition;
	private GameObject levelCompleted;
	private GameObject nextLevelButton;
	private GameObject quote;
	public RaycastHit hit;
	private bool paused;
	public enum SwipeDirection
	{
		Up,
		Down,
		Right,
		Left
	}
	
	private float timeForLevel = 60.0f;
	
	private float startAnim = -1;
	
	private Vector3 startPos,endPos;
	
	
	private float leftAnim = -1;
	
	// Use this for initialization
	void Start () {
		GameObject ball = (GameObject)Instantiate(Resources.Load("ball"));
		// Swipe holds the live ball's collider, and every slide moves the ball through its
		// transform.
		Swipe = ball.GetComponent<SphereCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(balDestroyed == true)
		{
			GameObject ball = (GameObject)Instantiate(Resources.Load("ball"));
			Swipe = ball.GetComponent<SphereCollider>();
			balDestroyed = false;
		}
		
		if(startAnim != -1)
		{
			float elapsed = Time.time - startAnim;
			// elapsed × 5 reaches 1 at 0.2 seconds. For a slide from x 1 toward 3, the ball is at
			// x 2 after 0.1 seconds, and Lerp clamps later values at the end point.
			Swipe.transform.localPosition = Vector3.Lerp(startPos,endPos, elapsed * 5);
			
			if(elapsed >= 0.2)
			{	
				
				paused = false;
				startAnim = -1;
			}
			
		}
		
		if(leftAnim != -1)
		{
			float elapsed = Time.time - leftAnim;
			
			Swipe.transform.localPosition = Vector3.Lerp(startPos, endPos, elapsed * 5);
			
			if(elapsed >= 0.2)
			{
				paused = false;
				leftAnim = -1;
			}
		}
		
		
		if(paused == false)
		{
			
			if(Input.touchCount == 0) return;
			if(Input.GetTouch(0).deltaPosition.sqrMagnitude != 0)
			{
				
				// The first moving frame only records where the swipe began; the direction is
				// judged on the next moving frame.
				if(!swiping)
				{
					swiping = true;
					lastPosition = Input.GetTouch(0).position;
					return;
				}
				
				if(!eventSent)
				{
					
					Vector2 move = (Input.GetTouch(0).position - lastPosition);
					
					// Only a mostly horizontal move acts. A vertical swipe still sets eventSent
					// but moves nothing.
					if(Mathf.Abs(move.x) > Mathf.Abs(move.y))
					{
						if(move.x > 0)
						{
							// right
							paused = true;
							
							startPos = Swipe.transform.position;
							endPos = new Vector3(Swipe.transform.position.x + 2, Swipe.transform.position.y, Swipe.transform.position.z);
							startAnim = Time.time;
						}
						else
						{
							// left
							paused = true;
							
							startPos = Swipe.transform.position;
							endPos = new Vector3(Swipe.transform.position.x - 2, Swipe.transform.position.y, Swipe.transform.position.z);
							leftAnim = Time.time;
						}
						
					}
					
					eventSent = true;
				}
			}
			else
			{
				// A touch frame with no movement ends the gesture, so a new swipe can fire.
				swiping = false;
				eventSent = false;
			}
		}
		
		
	}	
}
