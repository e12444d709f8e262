/// <summary>
/// A lazily created single instance shared by all scripts; while its game flag is true, every red
/// line stops moving.
/// </summary>
public class MyGlobalSpeedController  {
    public bool paused;
    public bool game;
    public bool jay;
    public int score;
    static MyGlobalSpeedController instance = null;
   
    
    public static MyGlobalSpeedController SharedInstance {
        get {
            if (instance == null) {
                instance = new MyGlobalSpeedController ();
            }
            return instance;
        }
    }
}
