/*
 * Reloads the scene whose index is saved under Level when a Player-tagged collider enters.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {
	
	void OnTriggerEnter2D( Collider2D other)
	{

		if(other.tag=="Player")
		{
			Application.LoadLevel(PlayerPrefs.GetInt("Level"));
		}
	}
}
