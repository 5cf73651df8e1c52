/*
 * Counts attempts per level when the scene starts, and when Finished is called it records the best
 * move count, unlocks achievements, logs analytics and shows a replay/next overlay. Move counts
 * come from EnableMoving.score and are compared with BestPossible, indexed by the scene's build
 * index. Per-level values live in PlayerPrefs under "attempts" plus the scene name and under the
 * scene name itself, while "Level" holds the highest build index plus one reached.
 */
using UnityEngine;

public class Finish : MonoBehaviour {
	
	public string levelName=string.Empty;
	public GUISkin guiSkin;
	GoogleAnalyticsV3 googleAnalytics = GoogleAnalyticsV3.getInstance();
	/// <summary>
	/// Target move counts indexed by build index; entries 0 and 1 sit before index 2, where the
	/// level loop in Finished starts.
	/// </summary>
	public static int[] BestPossible={0,0,1,2,2,2,2,2,1,6,2,4,1,2,2,2,4,4,3,4,4,3,2,3,2,2,6,3,2,5,3,1,1,2,2,3,2,2,2,2,3,1};
	bool showGUI;
	string Best="BEST:";
	string Last="LAST:";
	string PossibleIn="POSSIBLE IN:";
	string Replay="REPLAY";
	string Next="NEXT";
	int fontcorrection=0;
	void Start(){
		if(Application.systemLanguage==SystemLanguage.Russian && LanguageControl.AllLanguagesStatic){
			Best="ЛУЧШАЯ ПОПЫТКА: ";
			Last="ХОДОВ СДЕЛАНО: ";
			PossibleIn="МОЖНО ПРОЙТИ ЗА: ";
			Replay="ЗАНОВО";
			Next="ДАЛЬШЕ";
			fontcorrection=15;
		}
		// Increments on every load, including Replay, so the count includes the current attempt.
		if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==0){PlayerPrefs.SetInt("attempts"+Application.loadedLevelName,1);}else{PlayerPrefs.SetInt("attempts"+Application.loadedLevelName,PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)+1);}
		try{
			// Each threshold logs once, when the count hits it exactly, and only while stored
			// Level is below build index + 2.
			if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==15 && PlayerPrefs.GetInt("Level")<Application.loadedLevel+2){googleAnalytics.LogEvent("Проблемный уровень", Application.loadedLevelName, "от 15 до 25 попыток", 1);}
			if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==25 && PlayerPrefs.GetInt("Level")<Application.loadedLevel+2){googleAnalytics.LogEvent("Проблемный уровень", Application.loadedLevelName, "от 25 до 35 попыток", 1);}
			if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==35 && PlayerPrefs.GetInt("Level")<Application.loadedLevel+2){googleAnalytics.LogEvent("Проблемный уровень", Application.loadedLevelName, "35 и более попыток", 1);}
		}catch{Debug.LogWarning("Google Analytics is not initalized.");}
	}
	public void Finished(){
		try{
			if(PlayerPrefs.GetInt("Level")<Application.loadedLevel+1){googleAnalytics.LogEvent("Первое прохождение уровня, попыток", Application.loadedLevelName, PlayerPrefs.GetInt("attempts"+Application.loadedLevelName).ToString(), 1);
				googleAnalytics.LogEvent("Первое прохождение уровня, ходов", Application.loadedLevelName, EnableMoving.score.ToString(), 1);}
			googleAnalytics.LogEvent("Ходов на уровень", Application.loadedLevelName, EnableMoving.score.ToString(), 1);
			}catch{Debug.LogWarning("Google Analytics is not initalized.");}
		if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==3){AchievementsMain.AchievementUnlock(4);}
		// First-try clears at or under target also bump a persistent counter, which unlocks
		// achievement 3 on its third hit.
		if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==1 && EnableMoving.score<=BestPossible[Application.loadedLevel]){
			AchievementsMain.AchievementUnlock(7);
			PlayerPrefs.SetInt("IntGodlike",PlayerPrefs.GetInt("IntGodlike")+1);
			if(PlayerPrefs.GetInt("IntGodlike")==3){AchievementsMain.AchievementUnlock(3);}
		}
		if(EnableMoving.score<BestPossible[Application.loadedLevel]){AchievementsMain.AchievementUnlock(2);}
		// First clear of this level: for example, build index 5 with Level 5 raises Level to 6.
		if(PlayerPrefs.GetInt("Level")<Application.loadedLevel+1){
			if(EnableMoving.score>15){AchievementsMain.AchievementUnlock(5);}
			PlayerPrefs.SetInt("Level",Application.loadedLevel+1);}
		GetComponent<AudioSource>().Play();
		// An unset best reads as 0, so it is replaced by int.MaxValue first, letting any score
		// become the best below.
		if(PlayerPrefs.GetInt(Application.loadedLevelName)==0){PlayerPrefs.SetInt(Application.loadedLevelName,int.MaxValue);}
		if(PlayerPrefs.GetInt(Application.loadedLevelName)>EnableMoving.score){PlayerPrefs.SetInt(Application.loadedLevelName,EnableMoving.score);}
		int maxLevels=40;
		bool allLevelsCompleted=true;
		int levelIndex=2;
		// Worlds 0 to 4 are visited, but world 4 gets 40%10=0 levels, so keys "1-1" to "4-10" are
		// checked against BestPossible[2..41]; an unset key counts as int.MaxValue and fails.
		for(int worldNumber=0; worldNumber<=maxLevels/10; worldNumber++){
			for(int levelNumber=1; levelNumber<=(worldNumber==maxLevels/10 ? maxLevels%10 : 10); levelNumber++){
				if(PlayerPrefs.GetInt((worldNumber+1)+"-"+levelNumber,int.MaxValue)>BestPossible[levelIndex]){allLevelsCompleted=false;}
				levelIndex++;
			}
		}
		if(allLevelsCompleted){AchievementsMain.AchievementUnlock(8);}
		showGUI=true;
	}
	void OnGUI(){
		GUI.depth=2;
		GUI.skin=guiSkin;
		// Fonts scale with width: at 1060 pixels, buttons get 20 and the text style 42, or 27 with
		// the Russian correction.
		GUI.skin.button.fontSize=Screen.width/53;
		GUI.skin.customStyles[0].fontSize=Screen.width/25-fontcorrection;
		if(showGUI){
			// Two full-screen boxes are drawn first, so they sit behind the buttons and labels.
			GUI.Box(new Rect(-3,-3,Screen.width+3,Screen.height+3),string.Empty);
			GUI.Box(new Rect(-3,-3,Screen.width+3,Screen.height+3),string.Empty);
			if(GUI.Button(new Rect(Screen.width/2-Screen.width/5,Screen.height/2-Screen.height/5,Screen.width/5,Screen.width/5), Replay)){
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width/2,Screen.height/2-Screen.height/5,Screen.width/5,Screen.width/5), Next)){
				Application.LoadLevel(levelName);
			}
			GUI.Box(new Rect(0,Screen.height/2-Screen.height/5,Screen.width/3,Screen.width/5),Last+EnableMoving.score,guiSkin.customStyles[0]);
			GUI.Box(new Rect(Screen.width/3,Screen.height/2-Screen.height/5,Screen.width,Screen.width/5),Best+PlayerPrefs.GetInt(Application.loadedLevelName),guiSkin.customStyles[0]);
			GUI.Box(new Rect(0,Screen.height/2+Screen.height/20,Screen.width,Screen.width/5),PossibleIn+BestPossible[Application.loadedLevel].ToString(),guiSkin.customStyles[0]);
		}		
	}
}
