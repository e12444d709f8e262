/*
 * Drives every menu screen and the in-game pause button. Each mouse press is cast as a ray into
 * the scene, and the name of the collider it hits picks an action. An action either loads a scene,
 * flips a sound or music setting stored in PlayerPrefs and swaps the button's material to match,
 * or toggles the shared game flag that halts the red lines. Because the settings live in
 * PlayerPrefs, they persist across scenes and launches.
 */
using UnityEngine;

using System.Collections;






public class mainMenu : MonoBehaviour {

    AudioSource button_sound;
	public Vector3 originalLocation;
	public Material material ; 
	public Renderer rendere ; 
  	public GUIText highScore;
	public RaycastHit hit;
	
	public string moreUrl;
	public string reviewUrl;
	
	/// <summary>
	/// Three separate vectors that start with equal values, so changing one leaves the others as
	/// they are.
	/// </summary>
	public Vector3 levelslocation = new Vector3(50, 0, -10);
    public Vector3 optionslocation = new Vector3(50, 0, -10);
    public Vector3 scorelocation = new Vector3(50, 0, -10);

    // Use this for initialization
    void Starts() {
        originalLocation = transform.position;
        if (highScore != null)
        {
            highScore.text = "" + PlayerPrefs.GetInt("high_score");
        }
	
	}
	
	public string url= string.Empty;
	/// <summary>
	/// Unity runs this as a coroutine, so the review link below is assigned only after the web
	/// request finishes.
	/// </summary>
	IEnumerator Start() {
		if (highScore != null)
        {
            highScore.text = "" + PlayerPrefs.GetInt("high_score");
        }
		
		// An unset key reads as 0, so on first launch both settings are stored as 1.
		if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }

        if (PlayerPrefs.GetInt("bgmusic") == 0)
        {
            PlayerPrefs.SetInt("bgmusic", 1);
        }
		originalLocation = transform.position;
		WWW www = new WWW(url);  
        yield return www;  
	   if(Application.platform != RuntimePlatform.Android)
	   {
		reviewUrl = "https://play.google.com/store/apps/developer?id=Example+Game+Studio";
	   }
	}
	
	
    // Update is called once per frame
    void Update() {
	
	if (Input.GetKeyDown(KeyCode.Mouse0)){
	    control(Input.mousePosition);
	}
   	 // GetKeyDown is true only on the frame the key goes down, so holding it loads the menu
   	 // once.
   	 if (Input.GetKeyDown(KeyCode.Escape)) { 
		Application.LoadLevel("menu");
	}
	
		



    }

    /// <summary>
    /// Names are matched by substring in this else-if order, and the first match wins. A hit on
    /// nothing within 1000 units does nothing.
    /// </summary>
    private void control(Vector3 screenPosition)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPosition);
        if (Physics.Raycast(ray, out hit, 1000))
        {
            if (hit.collider.name.Contains("start_button"))
            {
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    audio.Play();
                }
                // Resets the shared score and stores level 1 so that the red lines in level_1 use
                // the level 1 speed.
                MyGlobalSpeedController.SharedInstance.score = 0;
                PlayerPrefs.SetInt("current_level", 1);
                Application.LoadLevel("level_1");
            }
		else
		if(hit.collider.name.Contains("bg_music_button"))
		{
		 audio.Play();
			{
			// Toggles bgmusic: 0 shows the "no" material and stores 1, and any other value shows
			// "yes" and stores 0.
			if (PlayerPrefs.GetInt("bgmusic") == 0)
            {
                hit.collider.renderer.material = Resources.Load("no") as Material;
                PlayerPrefs.SetInt("bgmusic", 1);
            }
            else
            {
                hit.collider.renderer.material = Resources.Load("yes") as Material;
                PlayerPrefs.SetInt("bgmusic", 0);
            }	
			}
		}
		
		else
			if(hit.collider.name.Contains("levels_button"))
			{
			 audio.Play();
				Application.LoadLevel("levels");
			}
		else
		 if(hit.collider.name.Contains("scores_button"))
			{
			 audio.Play();
				Application.LoadLevel("scores");
			}
		else
		 if(hit.collider.name.Contains("options_button"))
			{
                if (PlayerPrefs.GetInt("sound") == 0)
                     {
                        audio.Play();
                      }
				Application.LoadLevel("options");
			}
		else 
		 if(hit.collider.name.Contains("bg_sounds_button"))
			{
			 audio.Play();
			{
				// Same as the music button, except that a value other than 0 or 1 is left
				// unchanged.
				if (PlayerPrefs.GetInt("bgmusic") == 0)
            {
                hit.collider.renderer.material = Resources.Load("no") as Material;
                PlayerPrefs.SetInt("bgmusic", 1);
            }
           else
            if (PlayerPrefs.GetInt("bgmusic") == 1)
            {
                hit.collider.renderer.material = Resources.Load("yes") as Material;
                PlayerPrefs.SetInt("bgmusic", 0);
            }	
			}
		}
		else
			 if(hit.collider.name.Contains("sfx_sounds_button"))
				{
				 audio.Play();
				{
					// Flips sound between 0 and 1. The start and options buttons play their click
					// only while sound is 0.
					if (PlayerPrefs.GetInt("sound") == 0)
					{   hit.collider.renderer.material = Resources.Load("no") as Material;
						PlayerPrefs.SetInt("sound", 1);
					}
					else
					if (PlayerPrefs.GetInt("sound") == 1)
					{
						hit.collider.renderer.material = Resources.Load("yes") as Material;
						PlayerPrefs.SetInt("sound", 0);
					}	
				}
			}
			else
		 if(hit.collider.name.Contains("back_button"))
			{
			 audio.Play();
				Application.LoadLevel("menu");
			}
		else
			 if(hit.collider.name.Contains("close_levels_screen"))
				{
				 audio.Play();
					Application.LoadLevel("menu");
				}
			else
			 if(hit.collider.name.Contains("settings_button"))
				{
				 audio.Play();
					Application.LoadLevel("options");	
				}
			else
			 if(hit.collider.name.Contains("high_score_button"))
				{
				 audio.Play();
					Application.LoadLevel("scores");	
				}
			else
			 if(hit.collider.name.Contains("home_button"))
				{
				 audio.Play();
					Application.LoadLevel("menu");	
				}
				else
			 if(hit.collider.name.Contains("pause_button"))
				{
				 audio.Play();
					// Red lines move only while game is false, so true means paused.
					if (MyGlobalSpeedController.SharedInstance.game == false)
                    {
                        MyGlobalSpeedController.SharedInstance.game = true;
                    }
                    else
                    {
                        MyGlobalSpeedController.SharedInstance.game = false;
                    }	
				}
 		// Runs even when an earlier branch matched. A collider named "3" with level_3_loaded set
 		// to 1 stores current_level 3 and loads level_3. Other names find their key unset and skip
 		// the parse.
 		if(PlayerPrefs.GetInt("level_"+hit.collider.name+"_loaded")==1)
		{
		 audio.Play();

			PlayerPrefs.SetInt("current_level", int.Parse(hit.collider.name));
		 Application.LoadLevel("level_"+hit.collider.name);
		}
	}
}
}
