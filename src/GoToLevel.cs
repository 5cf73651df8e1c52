/*
 * Loads LevelName when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class GoToLevel : MonoBehaviour {
	public string LevelName;
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Player"){
			Application.LoadLevel(LevelName);
		}
	}
}
