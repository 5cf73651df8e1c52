/*
 * Makes the child eyes look at a random scene object for about 0.6 s, then at the Player-tagged
 * object for a random 3.1 to 7.2 s, repeating. Start points every child Eye and Eyebrow at the
 * player. In FixedUpdate, outLook marks the phase spent on the player.
 */
using UnityEngine;

public class FaceControl : MonoBehaviour {
	float t;
	private bool outLook;
	private float newTime;
	// Use this for initialization
	void Start () {
		GameObject player=GameObject.FindWithTag("Player");
		foreach(Eye e in GetComponentsInChildren<Eye>()){
			e.target=player;
		}
		foreach(Eyebrow e in GetComponentsInChildren<Eyebrow>()){
			e.Target=player;
		}
		// The int overload gives whole values from 0 to 4.
		newTime=Random.Range(0,5);
		t=Random.Range(0,5);	
	}

	void FixedUpdate(){
		t+=Time.deltaTime;
		if(outLook){
			if(t>newTime){
				t=0;
				// A single index is drawn, so all eyes of this face look at the same object.
				int s=Random.Range(0,FindObjectsOfType<GameObject>().Length);
				foreach(Eye e in GetComponentsInChildren<Eye>()){
					e.target=FindObjectsOfType<GameObject>()[s];
				}
				outLook=false;
			}
		}else if(t>0.6f){
			t=0;
			GameObject player=GameObject.FindWithTag("Player");
			foreach(Eye e in GetComponentsInChildren<Eye>()){
				e.target=player;
			}
			newTime=Random.Range(3.1f,7.2f);
			outLook=true;
		}
	}
}
