/*
 * Tilt steering: the accelerometer x is scaled by 25 and by the handling preference, then clamped
 * to plus or minus 16 degrees. The angle is set on each steering wheel's collider, leans mainBody
 * on z by 0.16 times the angle, and turns the wheel graphic's parent on y. A tilt of 0.5 with
 * handling 1 gives 12.5 degrees of steer and a 2-degree body lean. An unset handling key reads as
 * 0, which holds steering at 0.
 */
using UnityEngine;

public class Handling : MonoBehaviour 
{	
	private Vector2 dir;
	public Transform mainBody;
	
	WheelHit wheelHit;
	
	public Handling()
	{
		dir = Vector2.zero;
		carDir = Vector3.zero;
	}
	
	float tempSteer;
	
	void FixedUpdate()
	{				
		float handlingVal = PlayerPrefs.GetFloat("handling");

		Wheel[] wheels = ((WheelSetup)gameObject.GetComponent(typeof(WheelSetup))).wheels;
				
		for(int i = 0; i < wheels.Length; i++)
		{			
			dir.x = Input.acceleration.x;
			dir.y = Input.acceleration.y;
			
			if(wheels[i].steerWheel)
			{
				accelerationVelocity = (dir.x * 25); //sensitivity
				

				carDir = transform.TransformDirection(transform.forward);

				steeringAngle = Mathf.Clamp(accelerationVelocity * handlingVal, -16, 16);
					
				wheels[i].collider.steerAngle = steeringAngle;
				
				
				float bodyRotVal = steeringAngle * 0.16f;
				Vector3 bodyLocalEulRot = mainBody.localEulerAngles;
				bodyLocalEulRot.z = bodyRotVal;
				mainBody.localEulerAngles = bodyLocalEulRot;
				
				float wheelGraphsSteerAngle = wheels[i].collider.steerAngle;				
				
				Vector3 wheelGraphParentLocalEulRot = wheels[i].wheelGraphic.parent.localEulerAngles;
				wheelGraphParentLocalEulRot.y = wheelGraphsSteerAngle;
				wheels[i].wheelGraphic.parent.localEulerAngles = wheelGraphParentLocalEulRot;
			}
		}
	}
	
	private float steeringAngle;
	private float accelerationVelocity;
	private Vector3 carDir;
}
