/*
 * Drives every car in the rear traffic pool from one component. Each physics step it spins the
 * wheels and brakes a car harder when a ray finds something close ahead. It pushes each car
 * forward unless the car has crashed, and deactivates cars that fall or pull too far ahead of the
 * player. It borrows top speed and acceleration from the player car's Acceleration component at
 * start.
 */
using System;
using UnityEngine;

[Serializable]
public class Traffic_Acceleration_Rear : MonoBehaviour
{
	public float topSpeed = 750;

	public float[] gearRatio;

	public int currentGear;

	[HideInInspector]
	public float wheelRPM;

	public float maxRPM = 100f;

	public float minRPM = 50f;

	public LayerMask brakeRayLayerMask;

	public float acceleration = 50f;

	private float currentMotorTorque;

	private bool crashed;

	private RaycastHit rayHit;

	private Vector3 dir;

	private Vector3 rayOrigin;

	private float currentDrag;

	private Transform[] trafficPool;

	public virtual void Start()
	{
		// The pool array is shared with the TrafficSpawn_Rear component on the same object.
		trafficPool = ((TrafficSpawn_Rear)gameObject.GetComponent(typeof(TrafficSpawn_Rear))).trafficPool;
		topSpeed = ((Acceleration)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Acceleration))).topSpeed;
		acceleration = ((Acceleration)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Acceleration))).acceleration;
	}

	public virtual float Convert_Miles_Per_Hour_To_Meters_Per_Second(float value)
	{
		return value * 0.44704f;
	}

	public virtual void FixedUpdate()
	{
		for (int i = 0; i < trafficPool.Length; i++)
		{
			dir = trafficPool[i].InverseTransformDirection(trafficPool[i].forward);
			Wheel[] wheels = ((TrafficWheelSetup)trafficPool[i].gameObject.GetComponent(typeof(TrafficWheelSetup))).wheels;
			dir = dir.normalized;
			dir.x = 0f;
			dir.y = 0f;
			currentDrag = Mathf.Sqrt(trafficPool[i].rigidbody.velocity.magnitude) * 0.25f;
			WheelHit hit = default(WheelHit);
			if ((bool)trafficPool[i].gameObject.GetComponent(typeof(Traffic_CrashCheck)))
			{
				crashed = ((Traffic_CrashCheck)trafficPool[i].gameObject.GetComponent(typeof(Traffic_CrashCheck))).crashed;
			}
			else
			{
				// A car without a crash checker is treated as crashed and gets no drive force.
				crashed = true;
			}
			for (int j = 0; j < wheels.Length; j++)
			{
				wheelRPM = wheels[j].collider.rpm;
				// Graphic spin is the collider's rpm scaled by 0.05 degrees per step.
				wheels[j].wheelGraphic.Rotate(Vector3.right * (wheelRPM * 0.05f));
				if (wheels[j].collider.GetGroundHit(out hit))
				{
					// The ray origin is one unit ahead in the car's space plus half a unit along
					// world forward. The three rays point along world forward, slightly left and
					// slightly right.
					rayOrigin = trafficPool[i].TransformPoint(Vector3.forward) + Vector3.forward * 0.5f;
					if (Physics.Raycast(rayOrigin, Vector3.forward * 0.5f, out rayHit, 10f, (int)brakeRayLayerMask))
					{
						// Braking drag rises as the obstacle gets closer, e.g. speed 20 at 4 units
						// gives 20 / 4 * 0.22 = 1.1.
						trafficPool[i].rigidbody.drag = Mathf.Abs(trafficPool[i].rigidbody.velocity.magnitude / rayHit.distance * 0.22f);
					}
					else if (Physics.Raycast(rayOrigin, Vector3.forward * 0.5f - Vector3.right * 0.25f, out rayHit, 10f, (int)brakeRayLayerMask))
					{
						trafficPool[i].rigidbody.drag = Mathf.Abs(trafficPool[i].rigidbody.velocity.magnitude / rayHit.distance * 0.22f);
					}
					else if (Physics.Raycast(rayOrigin, Vector3.forward * 0.5f + Vector3.right * 0.25f, out rayHit, 10f, (int)brakeRayLayerMask))
					{
						trafficPool[i].rigidbody.drag = Mathf.Abs(trafficPool[i].rigidbody.velocity.magnitude / rayHit.distance * 0.22f);
					}
					else
					{
						trafficPool[i].rigidbody.drag = currentDrag;
					}
					dir.z /= hit.forwardDir.z;
					dir = dir.normalized;
					if (!crashed)
					{
						// Force is applied per grounded wheel and scales with the wheel radius and
						// the shared gear ratio.
						trafficPool[i].rigidbody.AddRelativeForce(dir * (topSpeed * (acceleration * gearRatio[currentGear]) * wheels[j].collider.radius));
					}
				}
			}
			// Cars that drop below y = -0.9 or get more than 200 units ahead of the player are
			// deactivated.
			if (!(trafficPool[i].position.y >= -0.9f))
			{
				trafficPool[i].gameObject.active = false;
			}
			else if (!(trafficPool[i].position.z <= GameObject.FindWithTag("PlayerCar").transform.position.z + 200f))
			{
				trafficPool[i].gameObject.active = false;
			}
			// After the loop this holds only the last pool car's speed, and that is the value
			// UpdateGear uses.
			currentMotorTorque = trafficPool[i].rigidbody.velocity.magnitude;
		}
	}

	public virtual void UpdateGear()
	{
		// Same rule as the player's gearbox, but one gear index is shared by every pool car.
		float num = currentMotorTorque * 0.45f * gearRatio[currentGear];
		if (!(num < maxRPM) && currentGear < gearRatio.Length - 1)
		{
			currentGear++;
		}
		if (!(num > minRPM) && currentGear > 0)
		{
			currentGear--;
		}
	}
}
