/*
 * When the player touches this trigger, it opens an external store page, logs an analytics screen
 * and reloads the current level.
 */
using UnityEngine;

public class BuyFull : MonoBehaviour {

	void OnLevelWasLoaded(int levelNumber) {
    GoogleAnalyticsV3.instance.LogScreen("Shop entered");
	}

	void OnTriggerEnter2D( Collider2D other)
		{
			if(other.tag=="Player")
			{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.WeltaLio.Refresh");
	        GoogleAnalyticsV3.instance.LogScreen("GetFull");
        Application.LoadLevel(Application.loadedLevel);
			}
		}

	void OnGUI () 
	{
	}
}
