/*
 * Drives the player ball. Each frame it moves the ball vertically at a speed that grows with the
 * level, in the direction stored in PlayerPrefs, and wraps it between the bottom and top edges. On
 * any collision it pauses the shared speed controller, spawns a short-lived explosion and destroys
 * itself. Movement depends on three things: the shared controller's game flag, the static
 * swipe_level_2ki.moveball flag and the ball's x position. A screen-point raycast routine restores
 * the ball after the retry button is hit.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {

   
    public AudioSource pc;
    private GameObject explose;
    private GameObject levelFailed;
    private GameObject retry;
    private float speedplus = .02f;
    private float speedminus = -.02f;
    private string[] quotes = new string[]
{
"Those who dare to fail miserably can achieve greatly.   - John F. Kennedy",
"Courageous people do not fear forgiving, for the sake of peace.	- Nelson Mandela",
"A person who never made a mistake never tried anything new.	- Albert Einstein",
"Try not to become a man of success, but rather try to become a man of value.	- Albert Einstein",
"Wars are poor chisels for carving out peaceful tomorrows.	- Martin Luther King Jr.",
"Live as if you were to die tomorrow. Learn as if you were to live forever.	- Mahatma Gandhi",
"I'm a slow walker, but I never walk back.		- Abraham Lincoln",
"In modern war... you will die like a dog for no good reason.	- Ernest Hemingway",
};
    private GameObject quote;
    public GameObject ball;
    public RaycastHit hit;
    private bool pausedball;
    public swipe_level_2ki sw;



	// Use this for initialization
	void Start () {
	
        // The ball field is overwritten with this script's own GameObject, which replaces any
        // value assigned in the Inspector.
        ball = this.gameObject;
	}

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
        }

        if (!MyGlobalSpeedController.SharedInstance.game)
        {
          
            // x = -8 is where control() parks the ball after a retry, so the ball stays still
            // there until something moves it; at x of 7.5 or more it also stays still.
            if(this.transform.position.x != -8)
            {
                 if (this.transform.position.x < 7.5f)
                 {
                     // A swiped value of 0 moves the ball down and 1 moves it up; any other value
                     // leaves it where it is.
                     if (PlayerPrefs.GetInt("swiped") == 0)
                     {

                         // The wrap runs before the move: a ball below -3.3 reappears at 4.9,
                         // keeping its x and z.
                         if (this.transform.position.y < -3.3f)
                         {
                             this.transform.position = new Vector3(this.transform.position.x, 4.9f, this.transform.position.z);
                         }
                         if (swipe_level_2ki.moveball)
                         {
                             // Speed grows by 0.008 per level. At level 5 the step is -(0.02 +
                             // 0.04) = -0.06 units per frame, so the actual speed also depends on
                             // frame rate.
                             this.transform.Translate(0, (speedminus - PlayerPrefs.GetInt("current_level") * .008f), 0);
                         }
                     }

                     else if (PlayerPrefs.GetInt("swiped") == 1)
                     {

                         // This mirrors the downward case: a ball above 4.9 reappears at -3.3.
                         if (this.transform.position.y > 4.9f)
                         {
                             this.transform.position = new Vector3(this.transform.position.x, -3.3f, this.transform.position.z);
                         }
                         if (swipe_level_2ki.moveball)
                         {
                             this.transform.Translate(0, (speedplus + PlayerPrefs.GetInt("current_level") * .008f), 0);
                         }
                     }
                 }
            }
        }



    }
    void OnCollisionEnter(Collision other)
    {
        MyGlobalSpeedController.SharedInstance.paused = true;
        // The explosion is spawned at the ball's pose before the ball is destroyed, so it marks
        // the point of impact.
        explose = (GameObject)Instantiate(Resources.Load("blast_sprite"), transform.position, transform.rotation);


        // Setting this static flag is how the swipe script learns that the ball is gone.
        swipe_level_2ki.balDestroyed = true;
        Destroy(this.gameObject);

        // The explosion object removes itself half a second later.
        Destroy(explose, .5f);
    }

    IEnumerator replaceBallLater()
    {
        yield return new WaitForSeconds(1);


        swipe_level_2ki.balDestroyed = true;
    }

    void control(Vector3 screenPosition)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPosition);

        // The ray runs from the camera through screenPosition for up to 1000 units. Only a
        // collider whose name contains retry_button restores the ball.
        if (Physics.Raycast(ray, out hit, 1000))
        {
            if (hit.collider.name.Contains("retry_button"))
            {
                // This needs at least two AudioSource components on this object; the second one is
                // the click sound.
                GetComponents<AudioSource>()[1].Play();
                Destroy(explose);
                Destroy(levelFailed);
                Destroy(retry);
                renderer.enabled = true;
                Component halo = GetComponent("Halo");
                // Halo is fetched by name as a plain Component, so its enabled property has to be
                // set through reflection.
                halo.GetType().GetProperty("enabled").SetValue(halo, true, null);
                transform.position = new Vector3(0, 0, 0);
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                // Parks the ball at x = -8, where Update leaves it unmoved.
                transform.position = new Vector3(-8, 0.9514804f, -6.043457f);
                pausedball = false;
                PlayerPrefs.SetInt("paused", 0);
                // Clears the local pause flag, the paused key in PlayerPrefs and the global pause
                // flag together.
                MyGlobalSpeedController.SharedInstance.paused = false;
            }
        }


    }

    void DelayedDestory()
    {
        Destroy(this.gameObject);
    }
    IEnumerator waitSomeTime()
    {
        yield return new WaitForSeconds(.2f);


        swipe_level_2ki.balDestroyed = true;
        MyGlobalSpeedController.SharedInstance.paused = false;
        Destroy(this.gameObject);
    }

}
