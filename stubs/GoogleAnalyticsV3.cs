// Stand-in for the Google Analytics V3 plugin (analytics service): it writes each event and screen through Debug.Log.
using UnityEngine;

public class GoogleAnalyticsV3
{
	public static GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();
	public static GoogleAnalyticsV3 getInstance() { return instance; }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
	public void LogScreen(string title) { Debug.Log("Analytics screen: " + title); }
}
