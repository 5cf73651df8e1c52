/*
 * Moves this object toward a target on each physics step, using one of four movement methods
 * chosen by name through reflection. Enabling records the start distance and heading and fires
 * onenable, and disabling fires ondisable. The static SomeOneIsMoving flag is shared by all
 * movers. When a mover reaches its target it disables itself, and the last one still enabled
 * clears the flag and locks every non-Player ITargetable.
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour 
{	
	public delegate void DoOnDisable();
	public static bool SomeOneIsMoving=false;

    public GameObject target;
    public float speed;
    public enum FunctionOption { Linear, Smooth, CircularCounterClockwise, CircularClockwise }
    public FunctionOption function;
    public DoOnDisable ondisable;
    public DoOnDisable onenable;

	public void Linear()
	{
		transform.position=Vector3.MoveTowards(transform.position, target.transform.position,speed);
	}

	public void Smooth()
	{
		// Lerp covers only a fraction of the remaining gap each step, so it would never arrive
		// exactly; within 0.1 it snaps, letting FixedUpdate's equality check end the move.
		if((transform.position-target.transform.position).magnitude>0.1f)
		transform.position=Vector3.Lerp(transform.position, target.transform.position,speed);
		else
		transform.position = target.transform.position;
	}

	public void CircularCounterClockwise()
	{
	t+=Time.deltaTime;
	  	 if(t>0.01f)
	  	 {
	  	 t=0;
		  	 if((target.transform.position-transform.position).magnitude<0.2f)
		  	 	transform.position=target.transform.position;
		  	 else
		  	 {
		  	 	angle +=speed*0.1f;
		  	 	// Each step turns the heading by speed*0.1 radians and moves 5% of the starting
		  	 	// distance times speed along it, tracing an arc; within 0.2 the object snaps to
		  	 	// the target.
		  	 	transform.position += new Vector3(Mathf.Cos(angle), Mathf.Sin(angle))*(distance*0.05f*speed);
		  	 }

	  	 }
	}
	public void CircularClockwise()
	{
		t+=Time.deltaTime;
	  	 if(t>0.01f)
	  	 {
	  	 t=0;
		  	 if((target.transform.position-transform.position).magnitude<0.2f)
		  	 	transform.position=target.transform.position;
		  	 else
		  	 {
		  	 	angle -=speed*0.1f;
		  	 	transform.position -= new Vector3(Mathf.Cos(angle), Mathf.Sin(angle))*(distance*0.05f*speed);
		  	 }

	  	 }
	}

	System.Reflection.MethodInfo movingMethod;

	void Start () 
	{
    	// Looks up the method whose name equals the enum value, so each FunctionOption must match
    	// a public method name of this class.
    	movingMethod = GetType().GetMethod(function.ToString());
	}
	
	private float angle;
	private float distance;
	private float t;


    void OnEnable()
    {
    	if(onenable!=null)
    		onenable();

    	SomeOneIsMoving=true;
    	t=0;
    	if(target)
    	{
    		distance =(target.transform.position - transform.position).magnitude;
    		// Vector3.Angle is unsigned (0 to 180 degrees), so the result is mirrored when the
    		// target lies below. For example, a target straight to the right gives -π/2, so the
    		// first circular step heads straight down.
    		angle = -Mathf.PI/2+Mathf.Deg2Rad*(Vector3.Angle(Vector3.right, target.transform.position-transform.position));
    			if(transform.position.y>target.transform.position.y)
    			angle=Mathf.PI-angle;
    	}

    }

   void OnDisable()
    {
    	if(ondisable!=null)
    	ondisable();
    }

	void FixedUpdate () 
	{
		// Unity's Vector3 inequality is approximate, and the snaps inside the movement methods
		// make equality reachable.
		if(target&&transform.position!=target.transform.position)
		movingMethod.Invoke(this, null);
		else
		{
			enabled=false;
			bool next=false;
   			// Only the last mover to finish finds no other enabled MoveToTarget; it clears the
   			// flag and locks targets.
   			foreach(MoveToTarget g in GameObject.FindObjectsOfType<MoveToTarget>())
   			{
   				if(g.enabled){next=true;}
   			}
   			if(!next)
   			{
   				SomeOneIsMoving=false;
   				LockAllTargets();
   			}
		}
			
	}

	private void LockAllTargets()
	{
		foreach(MonoBehaviour m in GameObject.FindObjectsOfType<MonoBehaviour>())
	        {
	        	if(m is ITargetable)
	        	{
	        		ITargetable targetable = (ITargetable)m;
	        		// Player is skipped because its LockTarget follows the mouse and is driven by
	        		// input.
	        		if(!(targetable is Player))
	        		targetable.LockTarget();
	        	}
	        }
	}
}
