/*
 * Copies the inspector language flag into a static that other scripts read.
 */
using UnityEngine;

public class LanguageControl : MonoBehaviour 
{
public static bool AllLanguagesStatic;
public bool AllLanguages;

void Awake()
{
	AllLanguagesStatic = AllLanguages;
}
}
