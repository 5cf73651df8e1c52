/*
 * Turns the object about z to point at facingTo, or along its own velocity when none is set, then
 * adds corrector degrees.
 */
using UnityEngine;

public class ElementFacing : MonoBehaviour 
{
	public GameObject facingTo;
	float rot_z;
	public float corrector;

	void Update () 
	{
		Vector3 diff;
		if(!facingTo)
		diff = rigidbody2D.velocity;
		else
		diff = facingTo.transform.position - transform.position;

		diff.Normalize();
		// Atan2 gives the direction's angle in degrees; for example (0,1) gives 90.
		rot_z= Mathf.Atan2(diff.y, diff.x)* Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler(0f, 0f, rot_z+corrector);
	}
}
