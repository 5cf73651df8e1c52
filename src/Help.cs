/*
 * Shows a centred help box while the Player is inside this trigger. Start chooses the Russian or
 * default text, then joins all mainText lines into mainText[0] with CRLF. Entering the trigger
 * sets the target width to 400 and the height to heightof, and leaving sets both to 0. Update
 * eases the width toward that target, and OnGUI draws the title and text clipped to the rect.
 */
using UnityEngine;
using UnityEngine.UI;

public class Help : MonoBehaviour {
	public GUISkin skin;
	public string title;
	public string[] mainText;
	public int heightof=180;
	public string rusTitle;
	public string[] rusMainText;
	public Text rusHelp;
	public int rusHeightof;
	float curwidth;
	Rect rectDesc;
	void Start(){
		rectDesc = new Rect();
		rectDesc.center = new Vector2(Screen.width/2,Screen.height/2);
		if(Application.systemLanguage==SystemLanguage.Russian && LanguageControl.AllLanguagesStatic){
			mainText=rusMainText;title=rusTitle;
			rusHelp.text="ПОМОЩЬ";
			rusHelp.fontSize-=15;
			heightof=rusHeightof;
		}
		// Starts at 1 so that each later line is appended to the first line; OnGUI reads only
		// mainText[0].
		for(int i=1; i<mainText.Length; i++){
			mainText[0]+="\r\n"+mainText[i];
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Player"){
			rectDesc.height=heightof;
			curwidth=400;
		}		
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.tag=="Player"){
			rectDesc.height=0;
			curwidth=0;
		}		
	}
	
	// Update is called once per frame
	void Update () {
		// Closes a fifth of the gap each frame, so the width goes 0, 80, 144, 195.2 toward 400,
		// while the height changes at once.
		rectDesc.width=Mathf.Lerp(rectDesc.width,curwidth,0.2f);
		rectDesc.center = new Vector2(Screen.width/2,Screen.height/2);
	}
	void OnGUI(){
		GUI.skin=skin;
		GUI.BeginGroup(rectDesc);
		GUI.Box(new Rect(0,0,400,400),title,skin.customStyles[5]);
		GUI.Label(new Rect(0,30,400,200),mainText[0],skin.customStyles[7]);
		GUI.EndGroup();
	}
}
