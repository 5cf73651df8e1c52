/*
 * Moves both brows from their normal toward their angry anchor points as Target comes within r,
 * after tinting them to ThisColor's colour.
 */
using UnityEngine;

public class Eyebrow : MonoBehaviour {
	public GameObject Target;
	public GameObject Downbrow;
	public GameObject Upbrow;
	public Transform upNormalBrow;
	public Transform downNormalBrow;
	public Transform upAngryBrow;
	public Transform downAngryBrow;
	public SpriteRenderer ThisColor;
	public float r=8;
	// Use this for initialization
	void Start () {
		Color initial=ThisColor.color;
		Downbrow.GetComponent<SpriteRenderer>().color=initial;
		Upbrow.GetComponent<SpriteRenderer>().color=initial;
	}
	void FixedUpdate () {
		if((Target.transform.position-transform.position).magnitude>r){
			Upbrow.transform.position=upNormalBrow.position;
			Downbrow.transform.position=downNormalBrow.position;
		}else{
			// 1 at zero distance, 0 at distance r; with r=8 and distance 6, lerp is 0.25.
			float lerp=1.0f-(transform.position-Target.transform.position).magnitude/r;
			Upbrow.transform.position=PlaceBetween(upNormalBrow.position,upAngryBrow.position,lerp);
			Downbrow.transform.position=PlaceBetween(downNormalBrow.position,downAngryBrow.position,lerp);
		}
	}
	Vector3 PlaceBetween(Vector3 min, Vector3 max, float amount){
		// Unclamped linear blend; amount stays within 0..1 because the far case is handled above.
		return max*amount+min*(1.0f-amount);
	}
}
