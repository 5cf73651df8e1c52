/*
 * Reloads the current level when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Player"){
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
