/*
 * Runs one swipe level: a timer counts down from 30 seconds, horizontal touch swipes step a ball
 * 1.5 units left or right with a short animated slide, and a right swipe made while the ball sits
 * in a target region pauses play and shows a completion screen with a random quote. Update handles
 * input, ball respawn, slide animation, the timer and swipes each frame, while control raycasts
 * mouse clicks onto the spawned next-mission and retry buttons. The static paused flag gates the
 * timer and swipe handling. PlayerPrefs keys carry the level number, a swipe toggle and the high
 * score.
 */
using UnityEngine;
using System.Collections;

public class swipe_level_2 : MonoBehaviour {

		public enum SwipeDirection
		{
				Up,
				Down,
				Right,
				Left
		};

		public GUIText timeLabel;
		public GUIText levelLabel;
		public GUIText scoreLabel;


		/// <summary>
		/// Seconds left, reset to 30 on timeout, retry and level advance; the score adds 30 minus
		/// this value.
		/// </summary>
		float timeForLevel = 30;


	
		bool started;
		/// <summary>
		/// Static, so every instance shares it; while true, Update skips the timer and swipes, but
		/// slides and clicks still run.
		/// </summary>
		public static bool paused =false;
		/// <summary>
		/// Step counter: right steps add 1, left steps subtract 1, and the "swiped" toggle is left
		/// unchanged when it lands on 3, 6 or 8.
		/// </summary>
		int pos;
		int score=0;

		public SphereCollider Swipe;
		/// <summary>
		/// swiping marks a finger already moving; eventSent limits each continuous movement to one
		/// step until a frame with zero touch delta clears both.
		/// </summary>
		bool swiping = false;
		bool eventSent = false;
		Vector2 lastPosition;

		GameObject levelCompleted;
		GameObject levelFailed;
		GameObject retry;
		GameObject explose;
		GameObject nextLevelButton;

		GameObject timeup;
		GameObject timeup_button;

		GameObject quote;

		public RaycastHit hit;

		private Vector3 startPos;
		private Vector3 endPos;
		/// <summary>
		/// Time.time when a right slide began, or -1 when idle; leftAnim does the same for left
		/// slides.
		/// </summary>
		private float startAnim = -1;
		private float leftAnim = -1;

		/// <summary>
		/// Static flag raised from outside; Update then spawns a fresh "ball" prefab and rebinds
		/// Swipe to its collider.
		/// </summary>
		public static bool balDestroyed  = false;

		string[] quotes = {"Those who dare to fail miserably can achieve greatly.   - John F. Kennedy",
				"Courageous people do not fear forgiving, for the sake of peace.	- Nelson Mandela",
				"A person who never made a mistake never tried anything new.	- Albert Einstein",
				"Try not to become a man of success, but rather try to become a man of value.	- Albert Einstein",
				"Wars are poor chisels for carving out peaceful tomorrows.	- Martin Luther King Jr.",
				"Live as if you were to die tomorrow. Learn as if you were to live forever.	- Mahatma Gandhi",
				"I'm a slow walker, but I never walk back.		- Abraham Lincoln",
				"In modern war... you will die like a dog for no good reason.	- Ernest Hemingway"};
	
		/// <summary>
		/// Clears "swiped" and "paused", fixes the level at 6 and marks "level_6_loaded" before
		/// showing the number.
		/// </summary>
		void Start () {
				// Save swipe result for other state
				PlayerPrefs.SetInt ("swiped", 0);
				PlayerPrefs.SetInt ("current_level", 6);
				PlayerPrefs.SetInt ("level_" + PlayerPrefs.GetInt ("current_level") + "_loaded", 1);
				PlayerPrefs.SetInt ("paused", 0);


				levelLabel.text = PlayerPrefs.GetInt ("current_level") + "";
		}
	
		// Update is called once per frame
		void Update () {
				if (Input.GetKeyDown (KeyCode.Mouse0)) {
						control (Input.mousePosition);
				}

				if (Input.GetKey (KeyCode.Escape)) {
						Application.LoadLevel ("menu");
				}

				// Respawning first keeps the rest of this frame working on a live ball.
				if (balDestroyed) {
						GameObject ball = (GameObject)Instantiate(Resources.Load("ball"));
						Swipe = ball.GetComponent<SphereCollider> ();
						balDestroyed = false;
				}


				// Exact float comparison, so it matches after a reset, which writes -7.5 directly.
				if (Swipe.transform.localPosition.x == -7.5f) {
						pos = 0;
				}
			
				// The factor 5 * elapsed reaches 1 at 0.2 s, so the slide is finished when the
				// second AudioSource plays; at 0.1 s the ball is halfway, 0.75 units along.
				if (startAnim != -1) {
						float elapsed = Time.time - startAnim;
						Swipe.transform.localPosition = Vector3.Lerp (startPos, endPos, 5f * elapsed);
						if (elapsed >= 0.2) {
								GetComponents<AudioSource>()[1].Play();
								startAnim = -1; 
						}
				}
				if (leftAnim != -1) {
						float elapsed = Time.time - leftAnim;
						Swipe.transform.localPosition = Vector3.Lerp (startPos, endPos, 5f * elapsed);
						if (elapsed >= 0.2) {
								GetComponents<AudioSource>()[1].Play();
								leftAnim = -1; 
						}
				}

				if (!paused) {

						timeForLevel -= Time.deltaTime;
												
						// Under 5 whole seconds the label blinks: red on 4, 2 and 0, cyan on 3 and
						// 1.
						if ((int)timeForLevel < 5) {
								if ((int)timeForLevel % 2 == 0) {
										timeLabel.color = Color.red;
								} else {
										timeLabel.color = new Color (0, 223f/255f, 224f/255f, 1f);
								}
						} else {
								timeLabel.color = new Color (0, 223f/255f, 224f/255f, 1f);
						}



						timeLabel.text = ((int)timeForLevel) + "";

						// Timeout resets the ball and pauses play; the spawned retry button is
						// handled in control.
						if (timeForLevel <= 0) {
								pos=0;
								PlayerPrefs.SetInt ("swiped", 1);

								// Send back to the initial pos
								Swipe.transform.localPosition = new Vector3 (-7.5f, 0.9514804f, -6.043457f);
								Swipe.transform.rotation=Quaternion.Euler(new Vector3(0,0,0)); 

								timeForLevel = 30;

								paused=true;
								timeup = (GameObject)Instantiate(Resources.Load("timeup_screen"));
								timeup_button = (GameObject)Instantiate(Resources.Load("retry_button"));



						}

						// With no touch the frame ends here, leaving swiping and eventSent as they
						// were.
						if (Input.touchCount == 0) {
								return;
						}
		
						// The first moving frame only records a start point; later moving frames
						// compare against it.
						if (Input.GetTouch (0).deltaPosition.sqrMagnitude != 0) {
								if (!swiping) {
										swiping = true;
										lastPosition = Input.GetTouch (0).position;
								} else if (!eventSent) {
										Vector2 deltaSwipe = Input.GetTouch (0).position - lastPosition;

										// Only horizontal-dominant movement acts; a vertical swipe
										// still sets eventSent and does nothing.
										if (Mathf.Abs (deltaSwipe.x) > Mathf.Abs (deltaSwipe.y)) {
												if (deltaSwipe.x > 0) {
												


														// x in (5.8, 8) with y in (-0.2, 1.2) completes the
														// level; x of 5.8 or less steps right; x of 8 or
														// more does nothing.
														if (Swipe.transform.localPosition.x < 8) {
																if (Swipe.transform.localPosition.x > 5.8f) {
																		if (Swipe.transform.localPosition.y > -0.2) {
																				if (Swipe.transform.localPosition.y < 1.2f) {

																						Swipe.transform.localPosition = new Vector3 (7.815058f, 0.998002f, -8.149103f);
																						Swipe.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0)); 
																						paused = true;
																						levelCompleted = (GameObject)Instantiate (Resources.Load ("mission_accomplished"));
																						nextLevelButton = (GameObject)Instantiate (Resources.Load ("next_mission"));

																						quote = (GameObject)Instantiate (Resources.Load ("quots_prefb"));
																						quote.guiText.text = quotes [Random.Range (0, quotes.Length)];
								

								
				
																				}
																		}
																} else {
																		// Flips "swiped" between 0 and 1.
																		pos = pos + 1;
																			if (pos != 3 && pos != 6 && pos != 8) {
																					if (PlayerPrefs.GetInt ("swiped") == 0) {
																							PlayerPrefs.SetInt ("swiped", 1);
																					} else if (PlayerPrefs.GetInt ("swiped") == 1) {
																							PlayerPrefs.SetInt ("swiped", 0);
																					}
																			}


																		// The slide runs from the current position to 1.5
																		// units along x over 0.2 s.
																		startPos = Swipe.transform.position;
																		endPos = new Vector3 (Swipe.transform.position.x + 1.5f, Swipe.transform.position.y, Swipe.transform.position.z);
																		startAnim = Time.time;

																}
																
														}
												   

												} else {
														//Swipe Left
														if (Swipe.transform.localPosition.x > -5) {
																// Left steps need x in (-5, 6.5), so the ball at its
																// start x of -7.5 cannot go left.
																if (Swipe.transform.localPosition.x < 6.5f) {

																		pos = pos - 1;
																			if (pos != 3 && pos != 6 && pos != 8) {
																					if (PlayerPrefs.GetInt ("swiped") == 0) {
																							PlayerPrefs.SetInt ("swiped", 1);
																					} else if (PlayerPrefs.GetInt ("swiped") == 1) {
																							PlayerPrefs.SetInt ("swiped", 0);
																					}
																			}

																		startPos = Swipe.transform.position;
																		endPos = new Vector3 (Swipe.transform.position.x - 1.5f, Swipe.transform.position.y, Swipe.transform.position.z);
																		leftAnim = Time.time;

																}
																
														}
												}
										}
										// Set even when no step happened, so the same movement
										// cannot trigger twice.
										eventSent = true;
								}
						} else {
								swiping = false;
								eventSent = false;
						}
				}

		}

		/// <summary>
		/// Raycasts up to 1000 units from the clicked point; a hit whose name contains neither
		/// button name does nothing.
		/// </summary>
		void control (Vector3 screenPosition)
		{
				Ray ray = Camera.main.ScreenPointToRay (screenPosition);////pass the mouse position, into the ray
				
				if (Physics.Raycast (ray, out hit, 1000f)) {
						if (hit.collider.name.Contains ("next_mission")) {
								audio.Play();
								Destroy (nextLevelButton.gameObject);
								Destroy (levelCompleted.gameObject);
								Destroy (quote);		
								paused = false;
								pos = 0;
								// At level 5 another scene loads; otherwise the ball resets and
								// the level counter advances by one.
								if (PlayerPrefs.GetInt ("current_level") == 5) {
										Application.LoadLevel ("level_2");
								} else {
										// Send back to the initial pos
										Swipe.transform.localPosition = new Vector3 (-7.5f, 0.9514804f, -6.043457f);
										Swipe.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0)); 
					
										PlayerPrefs.SetInt ("current_level", PlayerPrefs.GetInt ("current_level") + 1);
										PlayerPrefs.SetInt ("level_" + PlayerPrefs.GetInt ("current_level") + "_loaded", 1);
					
										levelLabel.text = PlayerPrefs.GetInt ("current_level") + "";
					
										// Adds the seconds used, e.g. finishing with 18 left adds
										// 30 - 18 = 12.
										score = score + (30 - (int)timeForLevel);
										scoreLabel.text = "" + score;
										// The high score persists in PlayerPrefs across sessions.
										if (score > PlayerPrefs.GetInt ("high_score")) {
												PlayerPrefs.SetInt ("high_score", score);
										}
					
										timeForLevel = 30;
				
								}
								
						}

						// Retry clears the time-up screen and starts over with score 0, a full
						// timer and the ball at its start.
						if (hit.collider.name.Contains ("retry_button")) {
							audio.Play();
								Destroy (timeup.gameObject);
								Destroy (timeup_button.gameObject);
								timeForLevel= 30;
								paused=false;
								score=0;
								pos=0;
								scoreLabel.text = "" + score;

								// Send back to the initial pos
								Swipe.transform.localPosition = new Vector3 (-7.5f, 0.9514804f, -6.043457f);
								Swipe.transform.rotation=Quaternion.Euler(new Vector3(0,0,0)); 
						}


				}
		}

		/// <summary>
		/// Coroutine: after one second clears the shared speed controller's paused flag, then
		/// spawns a failure screen, a retry button and a random quote.
		/// </summary>
		IEnumerator showFailureScreen ()
		{
				yield return new WaitForSeconds (1);
				MyGlobalSpeedController.SharedInstance.paused = false;
				levelFailed = (GameObject)Instantiate (Resources.Load ("mission_compromised"));
				retry = (GameObject)Instantiate (Resources.Load ("retry_button"));

				quote = (GameObject)Instantiate (Resources.Load ("quots_prefb"));
				quote.guiText.text = quotes [Random.Range (0, quotes.Length)];
		}
	

	
}
