/*
 * Moves this ball along y each frame by a step scaled by the stored "current_level", wrapping it
 * between the screen edges, with the direction set by the stored "swiped" flag. A collision stops
 * and hides the ball, spawns a blast and, half a second later, shows failure prefabs with a random
 * quote. A mouse click whose ray hits the retry button removes those objects, puts the ball back
 * at its start point and clears the pause flags. The local paused field, the "paused" pref and
 * MyGlobalSpeedController.SharedInstance.paused are set and cleared together.
 */
using UnityEngine;
using System.Collections;

public class level2_ball : MonoBehaviour {

	public GameObject pc;
	
	private GameObject explose;
	private GameObject levelFailed;
	private GameObject retry;
	private GameObject quote;
	public GameObject ball;
	public RaycastHit hit;
	private bool paused;
	/// <summary>
	/// These are per-frame step factors applied before the level multiplier. From level 6 on, the
	/// zone checks in Update replace them with faster values, and this class never sets them back.
	/// </summary>
	private float speedplus = 0.02f;
	private float speedminus = -0.02f;
	/// <summary>
	/// After a failure, one of these eight entries is shown, picked by an index from 0 to 7.
	/// </summary>
	private string[] quotes = {"Those who dare to fail miserably can achieve greatly.   - John F. Kennedy", "Courageous people do not fear forgiving, for the sake of peace.\t- Nelson Mandela", "A person who never made a mistake never tried anything new.\t- Albert Einstein", "Try not to become a man of success, but rather try to become a man of value.\t- Albert Einstein", "Wars are poor chisels for carving out peaceful tomorrows.\t- Martin Luther King Jr.", "Live as if you were to die tomorrow. Learn as if you were to live forever.\t- Mahatma Gandhi", "I'm a slow walker, but I never walk back.\t\t- Abraham Lincoln", "In modern war... you will die like a dog for no good reason.\t- Ernest Hemingway"};
	
	void Start () {
		
		ball = this.gameObject;
	}

	void Update () {
		
		// Clicks are handled even while paused, because the retry button only exists after a
		// failure.
		if(Input.GetKeyDown ( KeyCode.Mouse0))
			control(Input.mousePosition);
		
		if(!paused)
		{
			// This is an exact float match on -7.5, the x that retry puts the ball at. This class
			// moves the ball only along y, so a restored ball stays still until its x is changed.
			if(transform.position.x!= -7.5f)
			{
				if(transform.position.x < 7.0f)
				{
					// When "swiped" is 1, the ball moves down using speedminus and wraps from
					// below -3.3 to the top at 4.9. When it is 0, the ball does the reverse.
					if(PlayerPrefs.GetInt("swiped")== 1)
					{
						
						if(transform.position.y < -3.3f)
						{
							transform.position = new Vector3(transform.position.x, 4.9f, transform.position.z);
						}
						
						// Three x bands (-3.2 to -2.5, 1.2 to 1.8 and 4.2 to 4.8) each switch to a
						// faster step once the ball is inside them.
						if(PlayerPrefs.GetInt("current_level") > 5)
						{
							if(transform.position.x > -3.2f)
							{
								if(transform.position.x <  -2.5f)
								{
									
									speedminus = -0.04f;
								}
								
							}
							
							if(transform.position.x > 1.2f)
							{
								if(transform.position.x <  1.8f)
								{
									
									speedminus = -0.03f;
								}
								
							}
							if(transform.position.x > 4.2f)
							{
								
								if(transform.position.x <  4.8f)
								{
									
									speedminus = -0.05f;
								}
								
							}
						}
						if(PlayerPrefs.GetInt("current_level") < 6)
						{
							// Levels below 6 multiply the factor directly, so level 3 gives 3 ×
							// -0.02 = -0.06 per frame.
							transform.Translate(0, PlayerPrefs.GetInt("current_level")*speedminus, 0);
						}
						else if(PlayerPrefs.GetInt("current_level") > 5 && PlayerPrefs.GetInt("current_level") < 10)
						{
							// Levels 6 to 9 start the multiplier again at 1, so level 7 in the 4.2
							// to 4.8 band gives 2 × -0.05 = -0.10 per frame. Level 10 and above
							// are not moved here.
							transform.Translate(0, (PlayerPrefs.GetInt("current_level")-5)*speedminus, 0);
						}
					}
					
					if(PlayerPrefs.GetInt("swiped")== 0)
					{
						
						if(transform.position.y > 4.9f)
						{
							transform.position = new Vector3(transform.position.x, -3.3f, transform.position.z);
						}
						
						if(PlayerPrefs.GetInt("current_level") > 5)
						{
							if(transform.position.x > -3.2f)
							{
								if(transform.position.x <  -2.5f)
								{
									
									speedplus = 0.04f;
								}
								
							}
							
							if(transform.position.x > 1.2f)
							{
								if(transform.position.x <  1.8f)
								{
									
									speedplus = 0.03f;
								}
								
							}
							if(transform.position.x > 4.2f)
							{
								
								if(transform.position.x <  4.8f)
								{
									
									speedplus = 0.05f;
								}
								
							}
						}
						if(PlayerPrefs.GetInt("current_level") < 6)
						{
							transform.Translate(0, PlayerPrefs.GetInt("current_level")*speedplus, 0);
						}
						else if(PlayerPrefs.GetInt("current_level") > 5 && PlayerPrefs.GetInt("current_level") < 10)
						{
							transform.Translate(0, (PlayerPrefs.GetInt("current_level")-5)*speedplus, 0);
						}
					}
				}
			}
		}
		
		
	}
	
	void OnCollisionEnter(Collision other){
		MyGlobalSpeedController.SharedInstance.paused = true;
		// Forcing "swiped" to 1 makes the ball start moving downward after retry.
		PlayerPrefs.SetInt("swiped", 1);
		paused = true;
		gameObject.renderer.enabled = false;
		// Halo is not exposed as a typed component, so its enabled property is switched through
		// reflection.
		gameObject.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(gameObject.GetComponent("Halo"), false, null);
		this.explose = (GameObject)Instantiate(Resources.Load("blast_sprite"), transform.position, transform.rotation);
		// The first AudioSource plays on a crash; the second plays on retry.
		GetComponents<AudioSource>()[0].Play();
		PlayerPrefs.SetInt("paused", 1);
		StartCoroutine(showFailureScreen());
	}
	
	IEnumerator showFailureScreen() {
		// The half-second delay lets the blast show before the failure prefabs appear.
		yield return new WaitForSeconds(0.5f);
		levelFailed = (GameObject)Instantiate(Resources.Load("mission_compromised"));
		retry = (GameObject)Instantiate(Resources.Load("retry_button"));
		quote = (GameObject)Instantiate(Resources.Load("quots_prefb"));
		quote.guiText.text = quotes[Random.Range(0, quotes.Length)];
	}
	
	void control(Vector3 screenPosition){
		// create ray
		Ray ray = Camera.main.ScreenPointToRay(screenPosition);
		// get hit details
		if(Physics.Raycast(ray, out hit,1000.0f)){
			// Instantiated prefabs get a "(Clone)" suffix on their names, so Contains is used
			// instead of an exact name match.
			if(hit.collider.name.Contains("retry_button")){
				GetComponents<AudioSource>()[1].Play();
				Destroy(explose);
				Destroy(levelFailed);
				Destroy(retry);
				Destroy(quote);
				gameObject.renderer.enabled = true;
				gameObject.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(gameObject.GetComponent("Halo"), true, null);
				transform.rotation = Quaternion.Euler(new Vector3(0, 0 , 0));
				
				// This moves the ball to x -7.5, which also holds Update's movement until x
				// changes.
				transform.position = new Vector3(-7.5f,0.9514804f,-6.043457f);
				paused = false;
				PlayerPrefs.SetInt("paused", 0);
				MyGlobalSpeedController.SharedInstance.paused = false;
			}
		}
	}
}
