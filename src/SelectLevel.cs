/*
 * Shows a row of level buttons while any collider is inside this trigger, one per entry in names,
 * numbered from startindex. The saved Level value decides each button: a level at or below it can
 * be started after a 0.4 s delay, one above it gets a lock image, and one strictly below it shows
 * the best score.
 */
using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour {

	public Texture2D lockImage;
	public Texture2D scoreImage;
	public int startindex;
	public string[] names;
	private bool show;

	private AudioSource click;
	public GUISkin skin;

	string scoring = "SCORING: YOUR BEST / BEST POSSIBLE";

	void Start () 
	{
		if(Application.systemLanguage==SystemLanguage.Russian && LanguageControl.AllLanguagesStatic)
		{
			scoring = "РЕЗУЛЬТАТЫ: ВАШ ЛУЧШИЙ/ЛУЧШИЙ ВОЗМОЖНЫЙ";
		}
		click = GetComponent<AudioSource>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		show = true;
	}
void OnTriggerExit2D(Collider2D other)
	{
		show = false;
	}


	void OnGUI()
	{
		GUI.skin=skin;
		GUI.skin.customStyles[1].fontSize = Screen.width/40; 
		if(show)
		{
		
			for(int i=startindex;i<startindex+names.Length;i++)
			{
				// x is slot*width/(count+1)+width/30 in integer pixels, so a 1200-wide screen with
				// 5 names puts slot 1 at 200+40=240.
				if(GUI.Button(new Rect((i-startindex)*Screen.width/(names.Length+1)+Screen.width/30, Screen.height/2, Screen.width/10, Screen.width/10), names[i-startindex]))
				{
					// The click sound plays even when the level is locked.
					if(PlayerPrefs.GetInt("Level")>=i){StartCoroutine(startLevel(i));}
					click.Play();
				}
				if(PlayerPrefs.GetInt("Level")<i)
				{
					GUI.DrawTexture(new Rect((i-startindex)*Screen.width/(names.Length+1)+Screen.width*0.05f, Screen.height*0.53f, Screen.width/15, Screen.width/15), lockImage);
				}
				else if(PlayerPrefs.GetInt("Level")>i)
				{
					// The score is read from the PlayerPrefs key named after the level, and
					// BestPossible is indexed by the absolute level number i.
					GUI.Label(new Rect((i-startindex)*Screen.width/(names.Length+1)+Screen.width*0.055f, Screen.height*0.62f, Screen.width/20, Screen.width/20), PlayerPrefs.GetInt( names[i-startindex] ).ToString()+"/"+Finish.BestPossible[i].ToString(),skin.customStyles[1]);
				}
			}
			GUI.Label(new Rect(Screen.width/2.5f, Screen.height/2+Screen.height/10, Screen.width/5, Screen.width/5), scoring,skin.customStyles[1]);
		}
	}
	IEnumerator startLevel(int i)
	{
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel(names[i-startindex]);
	}
}
