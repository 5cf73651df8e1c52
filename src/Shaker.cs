/*
 * Bobs the object around its start position: each physics step advances a sine angle by the
 * frequency and places the object at start plus sine times amplitude, with x moving only when
 * use_x is set.
 */
using UnityEngine;


public class Shaker : MonoBehaviour {
	public float angleX;
	public float angleY;
	float coordinateX;
	float coordinateY;
	public float yPhase = 0;
	public float yFrequency = 0.1f;
	public float yAmplify = 0.8f;
	public bool use_x = false;
	public float xPhase = 0;
	public float xFrequency = 0;
	public float xAmplify = 0;
	float t;
	// Use this for initialization
	void Awake () {
		angleY = yPhase;
		coordinateY = transform.position.y;
		if(use_x){
		angleX = xPhase;
		coordinateX = transform.position.x;
		}
	}
	
	void FixedUpdate () {
		if(t>0.0001f)
		{
			angleY+=yFrequency;
			// With the default 0.8 amplitude, y stays within 0.8 of its start; the two-argument
			// Vector3 also sets z to 0.
			transform.position = new Vector3(transform.position.x, coordinateY + Mathf.Sin(angleY)*yAmplify);
			if(use_x)
			{angleX+=xFrequency;
			transform.position = new Vector3(coordinateX + Mathf.Sin(angleX)*xAmplify, transform.position.y);}
			t=0;
		}
		t+=Time.deltaTime;
	}
}
