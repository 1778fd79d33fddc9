/*
 * Returns the counterclockwise angle in degrees, from 0 to 360, of the direction from vecA to vecB
 * in the XY plane.
 */
using UnityEngine;

public class Common : MonoBehaviour {

	public static float getAngleForm2Vector3(Vector3 vecB , Vector3 vecA )
	{
		float sinAngle = Mathf.Abs (vecB.y - vecA.y) / Vector3.Distance (vecB, vecA);
		float angle = Mathf.Asin (sinAngle) * 180 / Mathf.PI;
		// With B=(0,0,0) and A=(1,1,0), the angle is 45 and A is above and right, so the result is
		// 225.
		if (vecA.y > vecB.y) {
			if (vecA.x > vecB.x) {
				angle = 180 + angle;
			}else
			{
				angle = 360 - angle;
			}
		}else
		{
			if(vecA.x > vecB.x)
			{
				angle = 180 - angle;
			}else
			{
				angle = angle;
			}
		}
		
		return  angle;
	}
}
