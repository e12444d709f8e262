/*
 * On load, this walks the level buttons named "2" through "20". For each level whose
 * "level_N_loaded" pref is 1, it swaps the button's material for an unlocked look loaded from
 * Resources.
 */
using UnityEngine;

public class level_start : MonoBehaviour {
	public RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		// The loop starts at 2, so button "1" is never changed here.
		for(int num = 2; num <= 20; num++)
		{
			// The result of Find is used only when the pref is 1, so a missing button matters only
			// for a loaded level.
			GameObject levelSwitchBtn = GameObject.Find("" + num);
			switch(num)
			{
			case 7:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay7") as Material;
				}
				break;
				case 8:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay") as Material;
				}
				break;
				case 10:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay1") as Material;
				}
				break;
				case 11:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay2") as Material;
				}
				break;
				case 14:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay3") as Material;
				}
				break;
				case 16:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay4") as Material;
				}
				break;
				case 18:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay5") as Material;
				}
				break;
				case 19:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load("jay6") as Material;
				}
				break;
				// Levels without a named material use "<num>_on"; for example, level 12 loads
				// "12_on".
				default:
				if(PlayerPrefs.GetInt("level_" + num + "_loaded") == 1)
				{
					levelSwitchBtn.renderer.material = Resources.Load(num + "_on") as Material;
				}
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
