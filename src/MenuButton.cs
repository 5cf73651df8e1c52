/*
 * Uses the Russian sprite when allowed, and puts the object on layer 9 while a Target-tagged
 * collider overlaps it, then on layer 10 once it leaves.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	public Sprite rusImg;
	// Use this for initialization
	void Start () 
	{
		
		if(Application.systemLanguage == SystemLanguage.Russian && LanguageControl.AllLanguagesStatic)
		{
		GetComponent<SpriteRenderer>().sprite = rusImg;
		}
	}
	void OnTriggerExit2D( Collider2D other)
		{
			if(other.tag=="Target")
			{
				gameObject.layer = 10; 
			}
		}
		
		void OnTriggerEnter2D( Collider2D other)
		{
			if(other.tag=="Target")
			{
			gameObject.layer = 9;
			}
		}
}
