/*
 * Runs one swipe-driven level screen. Start spawns the ball from Resources and restores the shared
 * score, then Update counts down a 30-second timer and tweens the ball left or right on horizontal
 * touch swipes. It detects the goal when the ball is swiped right from past x 5.8 at certain
 * heights. Each swipe moves a counter, pos, which for levels 2 to 4 picks entries from fixed
 * tables written to the "swiped" PlayerPrefs key and the static moveball flag. Mouse clicks are
 * raycast in control to handle the next-mission and retry buttons, and the static paused flag
 * stops the timer and swipes until one of them clears it.
 */
using UnityEngine;
using System.Collections;

public class swipe_level_2ki : MonoBehaviour {


	public GUIText timeLabel;
	public GUIText levelLabel;
	public GUIText scoreLabel;
	private bool started = false;
	/// <summary>
	/// Swipe step counter: right swipes add one and left swipes subtract one. It is reset to 0 when
	/// the ball sits exactly at x -8 and when a next-mission or retry button is clicked.
	/// </summary>
	private int pos = 0;
	
	private int score = 0;
	
	public enum SwipeDirection {
		Up,
		Down,
		Right,
		Left
	};


	/// <summary>
	/// Collider of the spawned ball; its transform is what every tween, reset and goal test reads
	/// and moves, and it is reassigned whenever a new ball is instantiated.
	/// </summary>
	public SphereCollider Swipe;
	/// <summary>
	/// swiping marks that the current touch has started moving, and eventSent that its swipe was
	/// already handled, so one continuous drag yields at most one step; both reset once the touch
	/// stops moving.
	/// </summary>
	private bool swiping = false;
	private bool eventSent = false;
	/// <summary>
	/// Touch position on the first moving frame; the swipe direction is measured from here.
	/// </summary>
	private Vector2 lastPosition;
	/// <summary>
	/// Static, so it is shared by every instance; while true, the countdown and swipe handling in
	/// Update are skipped.
	/// </summary>
	public static bool paused=false;
	private GameObject levelCompleted;
	private GameObject levelFailed;
	private GameObject retry;
	private GameObject explose;
	private GameObject nextLevelButton;
	
	private GameObject timeup;
	private GameObject timeup_button;
	
	private GameObject quote;
	/// <summary>
	/// Filled by the raycast in control and read to tell which button was clicked.
	/// </summary>
	public RaycastHit hit;


	/// <summary>
	/// Tween endpoints shared by the right and left animations.
	/// </summary>
	private Vector3 startPos;
	private Vector3 endPos;
	
	/// <summary>
	/// Static; when set true, Update spawns a replacement ball from Resources and clears it.
	/// </summary>
	public static bool balDestroyed=false;
	
	/// <summary>
	/// Time.time at which a right or left tween began, or -1 when none runs. Update lerps with t =
	/// 5 * elapsed, so the tween is halfway after 0.1 s and reaches endPos after 0.2 s.
	/// </summary>
	private float startAnim=-1;
	private float leftAnim=-1;
	/// <summary>
	/// Static flag written from the per-level tables on each swipe step.
	/// </summary>
	public static bool moveball=false;
	
	/// <summary>
	/// Seconds left in the level; it starts at 30, and the score gain on winning is 30 minus its
	/// truncated value.
	/// </summary>
	private float timeForLevel=30;


	/// <summary>
	/// One of these is picked at random for the win and failure screens.
	/// </summary>
	private string[] quotes = new string[]{"Those who dare to fail miserably can achieve greatly.   - John F. Kennedy","Courageous people do not fear forgiving, for the sake of peace.\t- Nelson Mandela","A person who never made a mistake never tried anything new.\t- Albert Einstein","Try not to become a man of success, but rather try to become a man of value.\t- Albert Einstein","Wars are poor chisels for carving out peaceful tomorrows.\t- Martin Luther King Jr.","Live as if you were to die tomorrow. Learn as if you were to live forever.\t- Mahatma Gandhi","I'm a slow walker, but I never walk back.\t\t- Abraham Lincoln","In modern war... you will die like a dog for no good reason.\t- Ernest Hemingway"};

/// <summary>
/// Rewrites current_level with its own value, which stores 0 if the key was absent because
/// PlayerPrefs.GetInt defaults to 0. Then marks that level as loaded, takes the score from
/// MyGlobalSpeedController and spawns the ball.
/// </summary>
void Start() {
	PlayerPrefs.SetInt("swiped", 1);
	PlayerPrefs.SetInt("current_level",PlayerPrefs.GetInt("current_level"));
	PlayerPrefs.SetInt("level_"+PlayerPrefs.GetInt("current_level")+"_loaded",1);
	PlayerPrefs.SetInt("paused",0);
	score=MyGlobalSpeedController.SharedInstance.score;

	levelLabel.text=PlayerPrefs.GetInt("current_level")+string.Empty;
	
	var ball=(GameObject)Instantiate(Resources.Load("ball"));
	Swipe=ball.GetComponent<SphereCollider>();
	
}
	
	/// <summary>
	/// Tweens run outside the paused check, so a tween in progress still finishes while play is
	/// paused.
	/// </summary>
	void Update() {
		// Clicks are handled even while paused, which is how the win and timeout screens resume
		// play.
		if(Input.GetKeyDown (KeyCode.Mouse0))
		{
			control(Input.mousePosition);
		}
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.LoadLevel("menu");
		}
		
		if(balDestroyed)
		{
			var ball=(GameObject)Instantiate(Resources.Load("ball"));
			Swipe=ball.GetComponent<SphereCollider>();
			balDestroyed=false;
			
		}
		
		// Once 0.2 s have passed, the second AudioSource on this object plays and the tween ends;
		// Lerp clamps t at 1, so that last frame lands exactly on endPos.
		if(startAnim != -1)
		{

				var elapsed = Time.time - startAnim;		
				Swipe.transform.localPosition = Vector3.Lerp(startPos, endPos, 5 * elapsed);
				if(elapsed >= 0.2)
				{
					GetComponents<AudioSource>()[1].Play();
					startAnim = -1;
				}
			
		}
		
		
		
		// Same tween for left swipes, kept under its own timestamp.
		if(leftAnim != -1)
		{
			var elapsed = Time.time - leftAnim;		
			Swipe.transform.localPosition = Vector3.Lerp(startPos, endPos, 5 * elapsed);
			if(elapsed >= 0.2)
			{			GetComponents<AudioSource>()[1].Play();
				leftAnim = -1;
			}
			
		}
		
		
		
		if(!paused)
		{
			
			timeForLevel-=Time.deltaTime;
			
			// Under five whole seconds the label blinks: 4.7 truncates to 4, which is even, and
			// shows red, while 3.2 truncates to 3 and shows the default colour, so the colour
			// flips each second.
			if((int)timeForLevel<5)
			{
				if( ((int)timeForLevel %2) ==0 )
				{
					timeLabel.color=Color.red;
				}
				else
				{
					timeLabel.color=new Color(0f, 223f/255f, 224f/255f, 1f);
					
				}
				
			}
			else
			{
				timeLabel.color=new Color(0f, 223f/255f, 224f/255f, 1f);
			}
			
			// Shows the truncated seconds, so 0.4 seconds left displays 0.
			timeLabel.text=(int)timeForLevel+string.Empty;
			
			
			// Timeout: the ball returns to the start spot at x -8, the timer refills, and the
			// timeout screen and its retry button appear. paused then blocks play until retry is
			// clicked.
			if(timeForLevel<=0 )
			{
			
				PlayerPrefs.SetInt("swiped",1);
				Swipe.transform.localPosition=new Vector3(-8,0.9514804f,-6.043457f);
				Swipe.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
				timeForLevel=30;
				paused=true;
				
				timeup=(GameObject)Instantiate(Resources.Load("timeup_screen"));
				timeup_button=(GameObject)Instantiate(Resources.Load("retry_button"));
			}
					// With no touch the rest of the frame is skipped, and the swiping flags are
					// not reset here.
					if (Input.touchCount == 0) 
					{return;}
					
					
					
			// A touch with a nonzero delta this frame counts as moving. The first moving frame
			// only records the start point; a later one compares against it and handles one swipe,
			// after which eventSent blocks more until the touch stops.
			if (Input.GetTouch(0).deltaPosition.sqrMagnitude != 0) 
					{
						if(!swiping) 
						{
							swiping = true;
							lastPosition = Input.GetTouch(0).position;
						}
						else
						{
							if(!eventSent) 
							{
								Vector2 delta = Input.GetTouch(0).position - lastPosition;
						// Only mostly horizontal movement acts; vertical drags still set eventSent
						// and are ignored.
						if(Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
						{
							if(delta.x > 0) // Right swipe
							{
								// An exact match with the start x, which the timeout and
								// final-level resets set.
								if(Swipe.transform.localPosition.x==-8)
								{
									pos=0;
								}
								
								// Right swipes do nothing once the ball is at x 8 or beyond.
								if(Swipe.transform.localPosition.x<8f)//required position
								{
									
									
									// Past x 5.8 a right swipe is a goal attempt rather than a
									// step. The y ranges overlap, so together they accept y in
									// (-1.7, 1.2) or (2.8, 3.6); other heights do nothing.
									if(Swipe.transform.localPosition.x>5.8f)
									{
										
										if(((Swipe.transform.localPosition.y>-0.2f)&&(Swipe.transform.localPosition.y<1.2f) )||((Swipe.transform.localPosition.y> (2.8f))&&(Swipe.transform.localPosition.y< 3.6f))||((Swipe.transform.localPosition.y>-1.7f)&&(Swipe.transform.localPosition.y< 0.7f)))
										{
											
											// Win: the ball is parked at a fixed spot, play
											// pauses, and the mission-complete screen, the
											// next-mission button and a quote appear.
											Swipe.transform.localPosition=new Vector3(7.8150578f,0.9980020f,-8.1491032f);
											Swipe.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
											paused=true;
											
											levelCompleted=(GameObject)Instantiate(Resources.Load("mission_accomplished"));
											nextLevelButton=(GameObject)Instantiate(Resources.Load("next_mission"));
											
											quote=(GameObject)Instantiate(Resources.Load("quots_prefb"));
											quote.guiText.text=quotes[Random.Range (0,quotes.Length)];
											
										}																																		
									}
									else
									{
										
										
										// Starting from 0, the seventh right step gives pos 7.
										pos++;

										// At pos 4 the tables are skipped, "swiped" keeps its
										// value and moveball is set true. Other levels skip every
										// table, but the ball still moves.
										if(!(pos==4))
										{	if(PlayerPrefs.GetInt ("current_level")==2)
										{
										// Level 2 table: pos 1 and 5 write swiped 0 and the others
										// write 1. moveball is false on even pos, so pos 2 gives
										// false and pos 3 gives true. A pos outside 1 to 7, such
										// as 0 or 8, only prints the default message.
										switch(pos)
										{
											case 1: PlayerPrefs.SetInt("swiped",0);  break;
											case 2: PlayerPrefs.SetInt("swiped",1);  break;
											case 3: PlayerPrefs.SetInt("swiped",1);  break;
											case 4: PlayerPrefs.SetInt("swiped",1);break;
											case 5: PlayerPrefs.SetInt("swiped",0);  break;
											case 6: PlayerPrefs.SetInt("swiped",1);  break;
											case 7: PlayerPrefs.SetInt("swiped",1);break;
											default: print("Incorrect intelligence level."); break;
								
										}
										

										if((pos%2)==0)
										{
											moveball=false;
										}
										else
										{
											moveball=true;
										}
										}
										
										else if(PlayerPrefs.GetInt ("current_level")==3)
										{
											// Level 3 table: swiped is 0 at pos 1, 3, 4 and 6, and
											// moveball is false only at pos 1 and 7.
											switch(pos)
											{
												case 1: PlayerPrefs.SetInt("swiped",0);  break;
												case 2: PlayerPrefs.SetInt("swiped",1);  break;
												case 3: PlayerPrefs.SetInt("swiped",0);  break;
												case 4: PlayerPrefs.SetInt("swiped",0);  break;
												case 5: PlayerPrefs.SetInt("swiped",1);  break;
												case 6: PlayerPrefs.SetInt("swiped",0);  break;
												case 7: PlayerPrefs.SetInt("swiped",1);  break;
												default: print("Incorrect intelligence level."); break;
												
											}
											
											
											if((pos==1)||(pos==7))
											{
												moveball=false;
											}
											else
											{
												moveball=true;
											}
										}
										
										else if(PlayerPrefs.GetInt ("current_level")==4)
										{
											// Level 4 table: swiped is 1 at pos 1, 5 and 7, and
											// moveball is false only at pos 3 and 7.
											switch(pos)
											{
												case 1: PlayerPrefs.SetInt("swiped",1);  break;
												case 2: PlayerPrefs.SetInt("swiped",0);  break;
												case 3: PlayerPrefs.SetInt("swiped",0);  break;
												case 4: PlayerPrefs.SetInt("swiped",0);  break;
												case 5: PlayerPrefs.SetInt("swiped",1);  break;
												case 6: PlayerPrefs.SetInt("swiped",0);  break;
												case 7: PlayerPrefs.SetInt("swiped",1);  break;
												default: print("Incorrect intelligence level."); break;
												
											}
											
											
											if((pos==3)||(pos==7))
											{
												moveball=false;
											}
											else
											{
												moveball=true;
											}
										}

										// The target is 2 units right of the ball's current world
										// position, read before the tween starts.
										startPos=Swipe.transform.position;	
										endPos=new Vector3(Swipe.transform.position.x+2f,Swipe.transform.position.y,Swipe.transform.position.z);
										
										startAnim = Time.time;
									}
																
									else
									{
										moveball=true;
										startPos=Swipe.transform.position;	
										endPos=new Vector3(Swipe.transform.position.x+2f,Swipe.transform.position.y,Swipe.transform.position.z);
										
										startAnim = Time.time;
									}
								}
								}
								
							}
							else // left swipe
							{
								
								
								
								// Left swipes need x above -5 and below 6.5; outside that range
								// they leave pos and the ball unchanged.
								if(Swipe.transform.localPosition.x>-5)//required position
								{
									
									if(Swipe.transform.localPosition.x<6.5f)
									{
										// Steps back through the same tables as the right swipe,
										// so returning to a pos writes its entries again.
										pos--;

												if(!(pos==4))
												{
													if(PlayerPrefs.GetInt ("current_level")==2)
													{
														switch(pos)
												{
													case 1: PlayerPrefs.SetInt("swiped",0);  break;
													case 2: PlayerPrefs.SetInt("swiped",1);  break;
													case 3: PlayerPrefs.SetInt("swiped",1);  break;
													case 4: PlayerPrefs.SetInt("swiped",1);break;
													case 5: PlayerPrefs.SetInt("swiped",0);  break;
													case 6: PlayerPrefs.SetInt("swiped",1);  break;
													case 7: PlayerPrefs.SetInt("swiped",1);break;
													default: print("Incorrect intelligence level."); break;
													
												}
												
												
												if((pos%2)==0)
												{
													moveball=false;
												}
												else
												{
													moveball=true;
												}
											}
											
											else if(PlayerPrefs.GetInt ("current_level")==3)
											{
													switch(pos)
												{
													case 1: PlayerPrefs.SetInt("swiped",0);  break;
													case 2: PlayerPrefs.SetInt("swiped",1);  break;
													case 3: PlayerPrefs.SetInt("swiped",0);  break;
													case 4: PlayerPrefs.SetInt("swiped",0);  break;
													case 5: PlayerPrefs.SetInt("swiped",1);  break;
													case 6: PlayerPrefs.SetInt("swiped",0);  break;
													case 7: PlayerPrefs.SetInt("swiped",1);  break;
													default: print("Incorrect intelligence level."); break;
													
												}
												
												
												if((pos==1)||(pos==7))
												{
													moveball=false;
												}
												else
												{
													moveball=true;
												}
											}
											
											else if(PlayerPrefs.GetInt ("current_level")==4)
											{
													switch(pos)
												{
													case 1: PlayerPrefs.SetInt("swiped",1);  break;
													case 2: PlayerPrefs.SetInt("swiped",0);  break;
													case 3: PlayerPrefs.SetInt("swiped",0);  break;
													case 4: PlayerPrefs.SetInt("swiped",0);  break;
													case 5: PlayerPrefs.SetInt("swiped",1);  break;
													case 6: PlayerPrefs.SetInt("swiped",0);  break;
													case 7: PlayerPrefs.SetInt("swiped",1);  break;
													default: print("Incorrect intelligence level."); break;
													
												}
												
												
												if((pos==3)||(pos==7))
												{
													moveball=false;
												}
												else
												{
													moveball=true;
												}
											}

											startPos=Swipe.transform.position;	
											// The target is 2 units to the left.
											endPos=new Vector3(Swipe.transform.position.x-2f,Swipe.transform.position.y,Swipe.transform.position.z);
											leftAnim = Time.time;
														}
											else
											{
												moveball=true;
												startPos=Swipe.transform.position;	
												endPos=new Vector3(Swipe.transform.position.x-2f,Swipe.transform.position.y,Swipe.transform.position.z);
												leftAnim = Time.time;
											}
										
										
										
								}
								}
								
							}
						}
						
						// Set for any handled movement, including vertical drags, so one drag
						// triggers at most once.
						eventSent = true;
					}
				}
			}
			else
			{
				// A stationary touch ends the swipe, so the next movement starts a new one.
				swiping = false;
				eventSent = false;
			}
					
		}
		
	}

	/// <summary>
	/// Raycasts from the main camera through the click point, up to 1000 units, and reacts by
	/// collider name; both name checks run on the same hit.
	/// </summary>
	private void control(Vector3 screenPosition)
	{
		Ray ray=Camera.main.ScreenPointToRay(screenPosition);
		if(Physics.Raycast(ray, out hit, 1000))
		{
			// Next mission: clears the win screen and unpauses. For levels 1 to 3, the score gains
			// 30 minus the whole seconds left (18.6 left adds 12) and the next level's scene
			// loads.
			if(hit.collider.name.Contains("next_mission"))
			{
				audio.Play();
				pos=0;
				
				Destroy(nextLevelButton.gameObject);
				Destroy(levelCompleted.gameObject);
				Destroy(quote);
				
				
				paused=false;
				
				if(PlayerPrefs.GetInt("current_level")==1)
				{
					PlayerPrefs.SetInt("current_level",PlayerPrefs.GetInt("current_level")+1);
					
					levelLabel.text=PlayerPrefs.GetInt("current_level")+string.Empty;
					
					
					
					score=score+(30-(int)timeForLevel);
					scoreLabel.text=string.Empty+score;
					
					timeForLevel=30;
					
					Application.LoadLevel("level_2");
				}
				
				else if(PlayerPrefs.GetInt("current_level")==2)
				{
					PlayerPrefs.SetInt("current_level",PlayerPrefs.GetInt("current_level")+1);
					
					levelLabel.text=PlayerPrefs.GetInt("current_level")+string.Empty;
					
					
					score=score+(30-(int)timeForLevel);
					scoreLabel.text=string.Empty+score;
					
					timeForLevel=30;
					
					Application.LoadLevel("level_3");
				}
				
				else if(PlayerPrefs.GetInt("current_level")==3)
				{
					PlayerPrefs.SetInt("current_level",PlayerPrefs.GetInt("current_level")+1);
					
					levelLabel.text=PlayerPrefs.GetInt("current_level")+string.Empty;
					
					
					score=score+(30-(int)timeForLevel);
					scoreLabel.text=string.Empty+score;
					
					timeForLevel=30;
					
					Application.LoadLevel("level_4");
				}
				
				else
				{
					// Any other level loads no scene. The ball returns to the start spot, and the
					// same screen continues with the next level number, marked as loaded.
					Swipe.transform.localPosition=new Vector3(-8,0.9514804f,-6.043457f);
					Swipe.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
					
					PlayerPrefs.SetInt("current_level",PlayerPrefs.GetInt("current_level")+1);
					PlayerPrefs.SetInt("level_"+PlayerPrefs.GetInt("current_level")+"_loaded",1);
					levelLabel.text=PlayerPrefs.GetInt("current_level")+string.Empty;
					
					
					score=score+(30-(int)timeForLevel);
					scoreLabel.text=string.Empty+score;
					
					timeForLevel=30;

}
				// The score is stored on the shared controller, where Start reads it back, and the
				// high score is raised when beaten.
				MyGlobalSpeedController.SharedInstance.score=score;
				if(score>PlayerPrefs.GetInt("high_score"))
				{
					PlayerPrefs.SetInt("high_score",score);
				}
				
			}
			
			
			
			// Retry: clears the timeout screen, refills the timer, unpauses and zeroes the score;
			// the ball was already reset when time ran out.
			if(hit.collider.name.Contains("retry_button"))
			{
				pos=0;
				audio.Play();
				
				Destroy(timeup.gameObject);
				Destroy(timeup_button.gameObject);
				
				timeForLevel=30;
				paused=false;
				
				score=0;
				scoreLabel.text=string.Empty+score;
			}
			
		}
		
	}



	/// <summary>
	/// Coroutine that waits one second, then pauses the shared controller and shows the failure
	/// screen, a retry button and a random quote.
	/// </summary>
	IEnumerator showFailureScreen() {
		yield return new WaitForSeconds(1);
		MyGlobalSpeedController.SharedInstance.paused = true;
		
		levelFailed=(GameObject)Instantiate(Resources.Load("mission_compromised"));
		retry=(GameObject)Instantiate(Resources.Load("retry_button"));
		
		quote=(GameObject)Instantiate(Resources.Load("quots_prefb"));
		
		
		quote.guiText.text=quotes[Random.Range (0,quotes.Length)];

	}
}
