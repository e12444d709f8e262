/*
 * Moves the ball sideways by swipe. The first touch's start point is remembered, and on release a
 * long enough horizontal drag moves the Swipe collider's transform 2 units left or right, within
 * fixed local x limits. Most accepted swipes also flip the stored swiped preference between 0 and
 * 1.
 */
using UnityEngine;

public class ball_script : MonoBehaviour {
	
	public float minSwipeDistX;
	public float minSwipeDistY;
	public SphereCollider Swipe;
	public Vector2 startPosition;
	public Texture2D lineTex;
	bool started;
	int pos;

	void  Start (){
				
	}
	void  Update (){

		if (Input.touchCount > 0)
		{
			// Only the first touch is tracked, so extra fingers are ignored.
			var touch = Input.touches[0];

			switch (touch.phase)
			{
				case(TouchPhase.Began):
					startPosition = touch.position;
					break;

				case(TouchPhase.Ended):
					Vector3 touchPositionX = new Vector3(touch.position.x,0,0);
					Vector3 startPositionX = new Vector3(startPosition.x,0,0);
					// Only x is kept, so this is the absolute horizontal drag: a drag from x 100
					// to 40 gives 60, and a vertical swipe gives about 0.
					float swipeDistHorizontal = (touchPositionX - startPositionX).magnitude;
					if (swipeDistHorizontal > minSwipeDistX)
					{
						float swipeValue = Mathf.Sign(touch.position.x - startPosition.x);

						if (swipeValue > 0)
						{
							
							// The first right swipe after the component loads only sets started
							// and does not move the ball.
							if(started==false)
							started=true;
							else
							{
							pos++;
							// pos only ever counts up, so the flip is skipped on exactly the
							// fourth counted right swipe, and when the ball is at its limit and
							// cannot move.
							if(pos!=4 && Swipe.transform.localPosition.x<8)
							{
							if(PlayerPrefs.GetInt("swiped")==0)
							{
								PlayerPrefs.SetInt("swiped",1);
							}
							else 
							if(PlayerPrefs.GetInt("swiped")==1)
							{
								PlayerPrefs.SetInt("swiped",0);
							}
							}
							// The limit is tested on local x, but the 2-unit step is applied to
							// world x.
							if(Swipe.transform.localPosition.x<8)
							{
							Swipe.transform.position= new Vector3 (Swipe.transform.position.x + 2, Swipe.transform.position.y, Swipe.transform.position.z);
							}
							}
							
						}
						else {
							 if(Swipe.transform.localPosition.x>-6.000249f)
							{
							 if(PlayerPrefs.GetInt("swiped")==0)
								{
								PlayerPrefs.SetInt("swiped",1);
								}
								else 
								if(PlayerPrefs.GetInt("swiped")==1)
								{
									PlayerPrefs.SetInt("swiped",0);
								}
							 Swipe.transform.position= new Vector3 (Swipe.transform.position.x - 2, Swipe.transform.position.y, Swipe.transform.position.z);
						}
						}
						
						
					}
					break;
			}
		}
	}
}
