/*
 * After more than t seconds, it eases this object's position, scale and rotation toward the target
 * by the fraction spd each frame. Once position and scale are within 0.001, it snaps the position
 * and disables itself.
 */
using UnityEngine;

public class MoveInTime : MonoBehaviour {

	public GameObject target;
	public float spd = 0.05f;
	float timer;
	public float t = 1;
	void Update ()
	{timer+=Time.deltaTime;
		if(timer>t)
		{
			transform.position=Vector3.Lerp(transform.position, target.transform.position, spd);
			transform.localScale=Vector3.Lerp(transform.localScale, target.transform.localScale, spd);
			transform.rotation=Quaternion.Lerp(transform.rotation, target.transform.rotation, spd);
		}
	if((transform.position-target.transform.position).magnitude<0.001f)if((transform.localScale-target.transform.localScale).magnitude<0.001f){transform.position = target.transform.position;enabled=false;}
	}
}
