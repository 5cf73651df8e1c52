/*
 * Start pad on the menu: when a Player enters, it sends child movers to their targets, plays a
 * sound and calls EnableMoving.BeginMoving; when the Player leaves, it sends them back to this
 * object.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class StartButton : MonoBehaviour {
	public Sprite rusImg;
	public bool  ResetAllPlayerPrefs;
	public GameObject[] children;
	public GameObject[] childrenTargets;
	MoveToTarget[] mtts;
	float t=0.0f;
	void Awake()
	{
		if(Application.systemLanguage == SystemLanguage.Russian && LanguageControl.AllLanguagesStatic)
		{
		GetComponent<SpriteRenderer>().sprite = rusImg;
		}
		// A missing upd key reads as 0, so saved prefs are wiped once, and the marker stops later
		// wipes.
		if(PlayerPrefs.GetFloat("upd")<1.01f)
		{
			PlayerPrefs.DeleteAll();
			print("All cleared");
			PlayerPrefs.SetFloat("upd", 1.01f);
		}
	}
	void Start () 
	{
		mtts = new MoveToTarget[children.Length];
		for(int i=0;i<children.Length;i++){mtts[i]=children[i].GetComponent<MoveToTarget>();}
		if(ResetAllPlayerPrefs){PlayerPrefs.DeleteAll();}
		// Saved Level is raised to at least 2.
		if(PlayerPrefs.GetInt("Level")<2){PlayerPrefs.SetInt("Level", 2);}
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			if(t<1.1f)
			{
				t+=Time.deltaTime;
			}
		}
	}
	void OnTriggerEnter2D( Collider2D other)
		{
			if(other.tag == "Player")
			{
				t=0.0f;
				// childrenTargets must be at least as long as children; mtts was filled in Start
				// in the same order.
				for(int i=0;i<children.Length;i++){mtts[i].target = childrenTargets[i];}
				GetComponent<AudioSource>().pitch = 1;
				GetComponent<AudioSource>().Play();
				EnableMoving.BeginMoving();
			}
		}
	void OnTriggerExit2D( Collider2D other)
		{
			if(other.tag=="Player")
			{
			for(int i=0;i<children.Length;i++){mtts[i].target = gameObject;}
			GetComponents<AudioSource>()[1].Play();
			// Leaving within one second of entering sets the first source's pitch to -1, so its
			// clip runs backward.
			if(t<1){GetComponent<AudioSource>().pitch = -1;}
			EnableMoving.BeginMoving();
			}
		}
}
