/*
 * Shows RussianText in the sibling Text when the system language is Russian and all languages are
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLabelText : MonoBehaviour 
{
	public string RussianText;

	private Text rusText;
	void Start () 
	{
		rusText = GetComponent<Text>();
		if(Application.systemLanguage == SystemLanguage.Russian && LanguageControl.AllLanguagesStatic)
		{
			rusText.text = RussianText;
		}
	
	}
}
