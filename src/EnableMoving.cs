/*
 * Fits the camera to the level, sets enemy sprite sorting orders, and turns each Fire release into
 * one counted move; the static score is read by Finish at level end.
 */
using UnityEngine;

public class EnableMoving : MonoBehaviour {
	public static int score=0;
	public GameObject visible;
	void Awake(){
		// Widens the orthographic view by 0.1 until the left screen edge reaches visible's x.
		while(Camera.main.ScreenToWorldPoint(Vector3.zero).x>visible.transform.position.x){
			Camera.main.orthographicSize+=0.1f;
		}
		score=0;
	}
	// Use this for initialization
	void Start () {
		int i=0;
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")){
			foreach(SpriteRenderer spR in enemy.GetComponentsInChildren<SpriteRenderer>()){
				// i counts every child renderer, so unnamed ones leave gaps: root, Eye, Hat, Apple
				// get 1, 2, none, 4.
				i++;
				if(spR==enemy.GetComponent<SpriteRenderer>())
				spR.sortingOrder=i;
				else
				if(spR.name=="Eye")
				spR.sortingOrder=i;
				else
				if(spR.name=="Apple")
				spR.sortingOrder=i;
				else
				if(spR.name=="EyeBrow")
				spR.sortingOrder=i;
				else
				if(spR.name=="Bottom")
				spR.sortingOrder=i;
			}
		}
		if(Application.loadedLevelName=="Last"){AchievementsMain.AchievementUnlock(0);}
	}
	void OnEnable(){
		if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)==0){GetComponent<AudioSource>().Play();}
	}
	void Update(){
		// Moves start only when nothing is moving and timeScale isn't 0.
		if(Input.GetButtonUp("Fire")&&(!MoveToTarget.SomeOneIsMoving)&&Time.timeScale!=0){
			BeginMoving();
			score++;
		}
		if(Input.GetKeyDown (KeyCode.Escape)){
			if(Application.loadedLevelName=="MainMenu"){
				Application.Quit();
			}else{
				Application.LoadLevel("MainMenu");
			}
		}
	}
	public static void BeginMoving(){
		foreach(DotScript Dot in FindObjectsOfType<DotScript>()){
			Destroy(Dot.gameObject);
		}
		foreach(MoveToTarget Moving in FindObjectsOfType<MoveToTarget>()){
			Moving.enabled=true;
		}
		PlayerPrefs.SetInt("Total steps",PlayerPrefs.GetInt("Total steps",0)+1);
		// Exact match, so this fires on the 500th move overall.
		if(PlayerPrefs.GetInt("Total steps")==500){AchievementsMain.AchievementUnlock(9);}
	}
}
