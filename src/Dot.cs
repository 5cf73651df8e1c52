/*
 * Moves this object toward a target each physics step, using a movement routine picked by name,
 * and destroys itself when it touches a collider whose name equals targetName. Start records the
 * starting distance and a heading angle, then looks up the public method named MethodName by
 * reflection. FixedUpdate invokes that method with no arguments, so MethodName is expected to name
 * a public parameterless method such as Linear or Smooth.
 */
using UnityEngine;
using System.Reflection;

public class DotScript : MonoBehaviour {
	public string targetName;
	public string MethodName;
	public GameObject target;
	public float spd=0.05f;
	float angle;
	float distance;
	float t;
	MethodInfo movingMethod;
	public void Linear(){
		transform.position=Vector3.MoveTowards(transform.position,target.transform.position,spd);
	}
	/// <summary>
	/// Halves the remaining gap each step (1.0, then 0.5, then 0.25) and snaps onto the target once
	/// it is within 0.04 units.
	/// </summary>
	public void Smooth(){
		if((transform.position-target.transform.position).magnitude>0.04f){
			transform.position=Vector3.Lerp(transform.position,target.transform.position,0.5f);
		}else{transform.position=target.transform.position;}
	}
	public void CircularCounterClockwise(){
		t+=Time.deltaTime;
		// Moves at most once per 0.01 s of accumulated time, because t resets on each move.
		if(t>0.01f){
			t=0;
			if((target.transform.position-transform.position).magnitude<.2f){transform.position=target.transform.position;}else{
				angle+=spd*0.1f;
				// Steps along the unit vector at angle, so the path curves as angle changes; the
				// step length scales with the starting distance and spd.
				transform.position+=new Vector3(Mathf.Cos(angle),Mathf.Sin(angle))*(distance*0.05f*spd);
			}
		}
	}
	public void CircularClockwise(){
		t+=Time.deltaTime;
		if(t>0.01f){
			t=0;
			if((target.transform.position-transform.position).magnitude<.2f){transform.position=target.transform.position;}else{
				angle-=spd*0.1f;
				transform.position-=new Vector3(Mathf.Cos(angle),Mathf.Sin(angle))*(distance*0.05f*spd);
			}
		}
	}
	// Use this for initialization
	void Start () {
		t=0;
		if(target){
			distance=(target.transform.position-transform.position).magnitude;
			// Vector3.Angle is unsigned (0 to 180 degrees from +x), so a quarter turn is
			// subtracted and the next line mirrors the result when this object is above the
			// target.
			angle=-Mathf.PI*0.5f+Mathf.Deg2Rad*Vector3.Angle(Vector3.right,target.transform.position-transform.position);
			if(transform.position.y>target.transform.position.y){angle=Mathf.PI-angle;}
		}
		movingMethod=this.GetType().GetMethod(MethodName);
	}
	
	void FixedUpdate () {
		movingMethod.Invoke(this,null);
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.name==targetName){
			Destroy(gameObject);
		}
	}
}
