/*
 * Eases eyeApple 30% per step toward a point up to k units from this eye, in the target's
 * direction; with no target, it picks a random Enemy-tagged object.
 */
using UnityEngine;

public class Eye : MonoBehaviour {
	public GameObject target;
	public float k;
	public GameObject eyeApple;
	
	void FixedUpdate () {
		if(target){
			eyeApple.transform.position=Vector3.Lerp(eyeApple.transform.position,transform.position+Vector3.ClampMagnitude(target.transform.position-eyeApple.transform.position,1)*k,0.3f);
		}else{
			int s=Random.Range(0,GameObject.FindGameObjectsWithTag("Enemy").Length);
			target=GameObject.FindGameObjectsWithTag("Enemy")[s];
		}
	}
}
