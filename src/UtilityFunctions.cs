/*
 * Static helpers for angle and range math that take all input as parameters and keep no state. The
 * two turning helpers move obj.rotation only part of the way on each call, so they reach the
 * target over repeated per-frame calls.
 */
using UnityEngine;

public class UtilityFunctions :MonoBehaviour{
	
public static Vector3 eulerAnglesBetween(Quaternion from, Quaternion to)
{
		// Each eulerAngles component lies between 0 and 360, so the difference lies between -360
		// and 360, and the checks below wrap it into -180 to 180. For example, going from y 350 to
		// y 10 gives -340, which wraps to 20.
		Vector3 v = to.eulerAngles - from.eulerAngles;
		
		if (v.x > 180)
		{   
			v.x = v.x - 360;
		}
		else if (v.x < -180)
		{
			 v.x = v.x + 360;
		}
		
		if (v.y > 180)
		{   
			v.y = v.y - 360;
		}
		else if (v.y < -180)
		{
			 v.y = v.y + 360;
		}
		
		if (v.z > 180)
		{   
			v.z = v.z - 360;
		}
		else if (v.z < -180)
		{
			 v.z = v.z + 360;
		}
		
		return v;
}

	   
public static float scale(float  OldMin, float OldMax, float NewMin, float NewMax, float  OldValue)
{

		float  OldRange = OldMax - OldMin;
		float NewRange = NewMax - NewMin;  
		// A linear remap without clamping: scale(0,10,0,100,5) is 50, and an input of 15 gives
		// 150. Equal OldMin and OldMax divide by zero.
		float NewValue = (((OldValue - OldMin) * NewRange) / OldRange) + NewMin;

 	return NewValue;
	}

public static void lookAtTarget(Transform obj, Transform target, float rotateSpeed)
{

		Quaternion rotation = Quaternion.LookRotation(target.position - obj.position);
		
		rotation = Quaternion.Euler(rotation.eulerAngles.x,rotation.eulerAngles.y, 0);
		
		// Slerp clamps its fraction at 1, so a large deltaTime times rotateSpeed snaps straight to
		// the target rotation.
		obj.rotation= Quaternion.Slerp(obj.rotation, rotation, Time.deltaTime * rotateSpeed);
	
}

	public static void lookAtTargetHorizontal(Transform obj, Transform target, float rotateSpeed)
	{
		Quaternion rotation = Quaternion.LookRotation(target.position - obj.position);
		
		// Only yaw is kept, so obj turns about its vertical axis alone.
		rotation = Quaternion.Euler( 0,rotation.eulerAngles.y, 0);
		
		obj.rotation= Quaternion.Slerp(obj.rotation, rotation, Time.deltaTime * rotateSpeed);
		
	}
	public static float calculateAngle(Vector3 Pos1, Vector3 Pos2, Vector3 Pos3)
	{		
		Vector3 delta = Pos2 - Pos1;
		Vector3 cross = Vector3.Cross(delta, Pos3);
		
		var angle = Vector3.Angle(delta, Pos3);
		// Pos3 is used as a direction, not a point. With delta (0,0,1), Pos3 (1,0,0) gives +90 and
		// Pos3 (-1,0,0) gives -90.
		angle  = (cross.y < 0) ? angle * -1 : angle;

		return angle;
	}

}
