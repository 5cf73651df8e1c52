/*
 * Shows a slide-in hint menu for the current scene, spends one hint from the virtual goods balance
 * to reveal the objects in steps, and remembers per scene whether the hint was used and shown.
 * Awake loads that record from a binary file and finds the Player and EnableMoving components,
 * which stay disabled while the menu is open. Update slides the panel and toggles it on M or Menu,
 * and OnGUI draws it at mainX. UnlockHint and OnDestroy write the record back through
 * HintUsedSave.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class HintsShow : MonoBehaviour 
{
public GUISkin guiSkin;

public GameObject[] steps;

private bool HintUsed;
private bool showHints;

private bool ShowMenu = false;
/// <summary>
/// Left edge of the menu group in pixels; it starts at 1.5 screen widths, off screen to the right.
/// </summary>
private float mainX;

Player plr;
EnableMoving moving;


string use = "USE HINT";
string hide = "HIDE\r\nHINTS";
string show = "SHOW\r\nHINTS";
string getmore = "GET HINTS";
string back = "BACK";
string hintsleft = "HINTS LEFT: ";
string youUsedAHint = "HINT WAS USED.";

void Awake()
{
    // The Russian texts replace the English defaults only when LanguageControl allows all
    // languages.
    if(Application.systemLanguage==SystemLanguage.Russian && LanguageControl.AllLanguagesStatic)
    {
    	use = "ИСПОЛЬЗОВАТЬ";
	    hide = "СПРЯТАТЬ";
	    show = "ПОКАЗАТЬ";
	    getmore = "КУПИТЬ \r\n ЕЩЁ...";
	    back = "НАЗАД";
	    hintsleft = "ОСТАЛОСЬ ПОДСКАЗОК: ";
	    youUsedAHint = "ПОДСКАЗКА ИСПОЛЬЗОВАНА.";
    }
    Load();
    mainX = Screen.width*1.5f;
    // A Player and an EnableMoving must be in the scene, since both are dereferenced just below.
    plr = GameObject.FindObjectOfType<Player>();
    moving = GameObject.FindObjectOfType<EnableMoving>();

    plr.enabled=!ShowMenu;
    moving.enabled=!ShowMenu;
}
	void Update()
	{
		// Each frame covers 20% of the remaining distance: on a 1200-pixel screen mainX goes 1800,
		// 1440, 1152 toward 0 when opened, or 1800, 1680, 1584 toward 1200 when closed.
		if(ShowMenu)	mainX = Mathf.Lerp(mainX, 0, 0.2f);
		else	
		{
		   mainX = Mathf.Lerp(mainX, Screen.width, 0.2f);
		}
		if(Input.GetKeyDown(KeyCode.M) || Input.GetKeyDown(KeyCode.Menu))
        {
            ShowMenu = !ShowMenu;
            plr.enabled=!ShowMenu;
            moving.enabled=!ShowMenu;
        }
	}

	void OnGUI()
	{
		GUI.skin = guiSkin;
				// Font sizes follow screen width: at 1200 pixels buttons get 40 and the first
				// custom style 48, and Russian text shrinks buttons to 30.
				GUI.skin.button.fontSize = Screen.width/30;
				GUI.skin.customStyles[0].fontSize = Screen.width/25;
				if(LanguageControl.AllLanguagesStatic)
				{	        
					if(Application.systemLanguage==SystemLanguage.Russian)
					{
						GUI.skin.button.fontSize = Screen.width/40; 
						GUI.skin.label.fontSize = 32;
					}
				}

		GUI.BeginGroup(new Rect(mainX, 0,Screen.width, Screen.height));
        GUI.Box(new Rect(-3,-3,Screen.width+3, Screen.height+3), string.Empty);
        GUI.Box(new Rect(-3,-3,Screen.width+3, Screen.height+3), string.Empty);
        GUI.Box(new Rect(-3,-3,Screen.width+3, Screen.height+3), string.Empty);
        GUI.Label(new Rect(0,0,Screen.width, Screen.height/4), hintsleft+Soomla.Store.VirtualGoodsStorage.GetBalance(ConsumableItems.Hint));
        // Once the hint is used, the use button is replaced by a notice, so this menu cannot spend
        // a second hint on the scene.
        if(HintUsed)	GUI.Label(new Rect(10,Screen.height/4,Screen.width/3,Screen.width/4), youUsedAHint);
        else if(GUI.Button(new Rect(Screen.width/12, Screen.height/4, Screen.width/4, Screen.width/4),use))	UnlockHint();
        if(HintUsed)
        {
			if(showHints)
			{
				if(GUI.Button(new Rect(Screen.width/2-Screen.width/8, Screen.height/4, Screen.width/4, Screen.width/4),hide)){HideHints();showHints=false;}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width/2-Screen.width/8, Screen.height/4, Screen.width/4, Screen.width/4),show)){ShowHints();showHints=true;} 
			}
        }
        if(GUI.Button(new Rect(Screen.width-Screen.width/12-Screen.width/4, Screen.height/4,Screen.width/4,Screen.width/4), getmore))Application.LoadLevel("Shop");
        // Back closes the panel at once but gives control back only after BackButton's delay.
        if(GUI.Button(new Rect(Screen.width/2-Screen.width/16, Screen.height/2+Screen.height/4,Screen.width/8,Screen.width/8),back,guiSkin.customStyles[8]))
        {
        	ShowMenu=false;
        	StartCoroutine(BackButton());
        } 
	    GUI.EndGroup();
	}

	void OnDestroy()
	{
		HintUsedSave();
	}

	void Load()
	{
		// One record per scene, stored as persistentDataPath/RefreshFiles/<scene name>.dat.
		if(File.Exists(Application.persistentDataPath+"/RefreshFiles/"+Application.loadedLevelName+".dat")){
		    BinaryFormatter bf = new BinaryFormatter();
		    // The binder limits deserialization to HintUsedOnThisLevel; any other type throws out
		    // of Load.
		    bf.Binder = new HintDataBinder();
		    FileStream file = File.Open(Application.persistentDataPath+"/RefreshFiles/"+Application.loadedLevelName+".dat", FileMode.Open);
		    HintUsedOnThisLevel data=(HintUsedOnThisLevel)bf.Deserialize(file);
		    // A record whose stored name differs from the loaded scene makes the application quit.
		    if(data.levelname!=Application.loadedLevelName)
		    {
		    	Debug.LogWarning("Draven making an exit!");
		    	Application.Quit();
		    }
		    HintUsed = data.hintIsUsed;
		    showHints = data.HintIsShown;
		    file.Close();
		    // Step objects are only changed when the hint was used; otherwise they keep their
		    // state from the scene.
		    if(HintUsed)
		    {
		    	if(showHints)
		      	ShowHints();
		      	else
		    		HideHints();
		    }
		  }
		  else
		  {
		  	// With no record yet, a default one with both flags false is written so later saves
		  	// can open the file.
		  	BinaryFormatter bf = new BinaryFormatter();
		    FileStream file = File.Create(Application.persistentDataPath+"/RefreshFiles/"+Application.loadedLevelName+".dat");
		    HintUsedOnThisLevel data = new HintUsedOnThisLevel();
		    data.levelname=Application.loadedLevelName;
		    bf.Serialize(file, data);
		    file.Close();
		  }
	}

	/// <summary>
	/// After 0.2 s it applies whatever ShowMenu is at that moment, so reopening the menu within the
	/// delay keeps control disabled.
	/// </summary>
	IEnumerator BackButton()
	{
		yield return new WaitForSeconds(0.2f);
		plr.enabled=!ShowMenu;
        moving.enabled=!ShowMenu;
	}

	void ShowHints()
	{
		showHints = true;
		foreach(GameObject g in steps)
		{
			g.SetActive(true);
		}

	}

	void HideHints()
	{
		foreach(GameObject g in steps)
		{
			g.SetActive(false);
		}
		showHints = false;
	}

	void UnlockHint()
	{
		// Needs a positive balance and an unused hint; otherwise the click does nothing.
		if(Soomla.Store.VirtualGoodsStorage.GetBalance(ConsumableItems.Hint)>0&&!HintUsed)
		{
			Soomla.Store.VirtualGoodsStorage.Remove(ConsumableItems.Hint, 1);
			HintsControl.SaveHintsData();
			HintUsed=true;
			ShowHints();
			HintUsedSave();
			ShowMenu = false;
        	StartCoroutine(BackButton());
		}
	}

	/// <summary>
	/// Overwrites the scene's record with the current flags, opening an existing file, so Load must
	/// have created it first; failures are only logged.
	/// </summary>
	void HintUsedSave()
	{
		try
        { 
	      	BinaryFormatter bf = new BinaryFormatter();
	      	FileStream file = File.Open(Application.persistentDataPath+"/RefreshFiles/"+Application.loadedLevelName+".dat",FileMode.Open);
			HintUsedOnThisLevel data = new HintUsedOnThisLevel();
			data.hintIsUsed = HintUsed;
			data.HintIsShown = showHints;
			data.levelname=Application.loadedLevelName;
			bf.Serialize(file, data);
      		file.Close();
      	}
      	catch(System.Exception e)
      	{
      		Debug.LogWarning("HintUsedSave Not succeful: "+e.Message);
      	}
	}

	void HintsCountSave()
	{
	}

}

/// <summary>
/// Resolves only the full name of HintUsedOnThisLevel; every other type name raises
/// SerializationException.
/// </summary>
class HintDataBinder : SerializationBinder
{
	public override System.Type BindToType(string assemblyName, string typeName)
	{
		if(typeName == typeof(HintUsedOnThisLevel).FullName)
			return typeof(HintUsedOnThisLevel);
		throw new SerializationException("Unexpected type in hint data: "+typeName);
	}
}

/// <summary>
/// Per-scene hint record; Load compares levelname with the loaded scene name.
/// </summary>
[System.Serializable]
public class HintUsedOnThisLevel
{
	public string levelname;
	public bool HintIsShown;
	public bool hintIsUsed;
}
