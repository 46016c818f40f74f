/*
 * Sets crashed once the car's forward vector has a world z of 0.1 or less.
 */
using UnityEngine;

public class CrashScreen : MonoBehaviour 
{
	private bool crashed = false;
	
	void Update()
	{
		Vector3 dir = transform.TransformDirection(Vector3.forward);
		
		dir = dir.normalized;
		
		if(dir.z <= -0.1f || dir.z <= 0.1f)
			crashed = true;
	}
}
