/*
 * Fills in the counter address only when the installed preference is 0. The flag is stored before
 * the request is awaited, so the request's outcome never changes it.
 */
using UnityEngine;
using System.Collections;

public class install_count : MonoBehaviour {
	public string url= string.Empty;
	
	IEnumerator Start() {
		if (PlayerPrefs.GetInt("installed")==0){
			url="http://apps.example/saveappcount.php?name=deathtravel&imei=unity";
			PlayerPrefs.SetInt("installed",1);
		}	
		WWW www = new WWW(url);  
        yield return www;  
	}
	
	void  Update (){
	
	}
}
