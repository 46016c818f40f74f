/*
 * Drives all front traffic from one component on the spawner object. Start takes the pool from the
 * TrafficSpawn_Front beside it and derives top speed and acceleration from the player car's
 * Acceleration. Each physics step, for each entry with TrafficWheelSetup that is not a concrete
 * barrier, it spins the wheel graphics and raises drag when a short forward ray finds something.
 * It pushes the car through grounded wheels unless it has crashed. It deactivates
 * non-concrete-barrier entries outside the band from 25 behind to 400 ahead of the player car.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Traffic_Acceleration_Front : MonoBehaviour
{
	public float topSpeed = 750;
	public float[] gearRatio;
	public int currentGear;
	[HideInInspector]
	public float wheelRPM;
	public float maxRPM =100;
	public float minRPM = 50;
	public LayerMask brakeRayLayerMask;
	public float acceleration = 50;
	private float currentMotorTorque;
	private Vector3 dir;
	private RaycastHit rayHit;
	private Vector3 rayOrigin;
	private float currentDrag;
	private Transform[] trafficPool;
	private bool crashed;
	
	
	public virtual void Start ()
	{
		// This is the same array object TrafficSpawn_Front fills, so instances placed there by its
		// Start are seen here.
		trafficPool = this.gameObject.GetComponent<TrafficSpawn_Front>().trafficPool;
		// Traffic is kept slower than the player: a top speed of 120 gives 100, and an
		// acceleration of 23 gives 20.
		topSpeed = GameObject.FindWithTag("PlayerCar").GetComponent<Acceleration>().topSpeed / 1.2F;
		acceleration = GameObject.FindWithTag("PlayerCar").GetComponent<Acceleration>().acceleration / 1.15F;
	}
	
	public virtual float Convert_Miles_Per_Hour_To_Meters_Per_Second(float value)
	{
		// 1 mph is about 0.447 m/s.
		return value * 0.44704F;
	}
	
	public virtual void FixedUpdate ()
	{	
		for(int c=0; c<trafficPool.Length; c++)
		{
			if(!trafficPool[c].gameObject.CompareTag("Concrete_Barrier"))
			{
				if(trafficPool[c].gameObject.GetComponent<TrafficWheelSetup>())
				{	
					// Local forward in local space is (0,0,1); keeping only z leaves a unit push
					// along the car's length.
					dir = trafficPool[c].InverseTransformDirection(trafficPool[c].forward);
					Wheel[] wheels = trafficPool[c].gameObject.GetComponent<TrafficWheelSetup>().wheels;
					dir = dir.normalized;
					dir.x = 0;
					dir.y = 0;
					// An entry without Traffic_CrashCheck counts as crashed and gets no force.
					if(trafficPool[c].gameObject.GetComponent<Traffic_CrashCheck>())
						crashed = trafficPool[c].gameObject.GetComponent<Traffic_CrashCheck>().crashed;
					else 
						crashed = true;
					// Default drag grows with the square root of speed; at speed 16 it is 4 times
					// 0.25, or 1.
					currentDrag = Mathf.Sqrt(trafficPool[c].rigidbody.velocity.magnitude) * 0.25F;
				
					WheelHit wheelHit;
					
					for(int i=0;i<wheels.Length;i++)
					{
						wheelRPM = wheels[i].collider.rpm;
						// The mesh turns about its local x by 0.05 degrees per rpm each step.
						wheels[i].wheelGraphic.Rotate(Vector3.right * (wheelRPM * 0.05F));
					if(wheels[i].collider.GetGroundHit(out wheelHit))
						{
							// The rays start one unit ahead of the car's origin plus half a unit
							// along world z. They point along world z straight, slightly left and
							// slightly right, out to 10 units.
							rayOrigin = trafficPool[c].TransformPoint(Vector3.forward) + Vector3.forward * 0.5F;
							// A hit sets drag to speed over hit distance times 0.22, braking
							// harder when closer: speed 20 at 5 units gives 0.88.
							if(Physics.Raycast(rayOrigin, Vector3.forward * 0.5F, out rayHit, 10, brakeRayLayerMask))
								trafficPool[c].rigidbody.drag = Mathf.Abs(trafficPool[c].rigidbody.velocity.magnitude / rayHit.distance * 0.22F);
							else if(Physics.Raycast(rayOrigin, Vector3.forward * 0.5F  - Vector3.right*0.25F, out rayHit, 10, brakeRayLayerMask))
								trafficPool[c].rigidbody.drag = Mathf.Abs(trafficPool[c].rigidbody.velocity.magnitude / rayHit.distance *  0.22F);
							else if(Physics.Raycast(rayOrigin, Vector3.forward * 0.5F + Vector3.right*0.25F, out rayHit, 10, brakeRayLayerMask))
								trafficPool[c].rigidbody.drag = Mathf.Abs(trafficPool[c].rigidbody.velocity.magnitude / rayHit.distance  * 0.22F);
							else
								trafficPool[c].rigidbody.drag = currentDrag;
							// Dividing by the ground hit's forward z and renormalising leaves a
							// unit z whose sign follows that hit's forward z.
							dir.z = dir.z/wheelHit.forwardDir.z;
							dir = dir.normalized;
							// Force is applied once per grounded wheel and scales with topSpeed,
							// acceleration, the current gear ratio and wheel radius.
							if(!crashed)
								trafficPool[c].rigidbody.AddRelativeForce(dir * (topSpeed * (acceleration * gearRatio[currentGear]) * wheels[i].collider.radius));
						}
					}
				}
				if(!(trafficPool[c].position.z >= GameObject.FindWithTag("PlayerCar").transform.position.z -25))
					trafficPool[c].gameObject.active = false;
				else if(!(trafficPool[c].position.z <= GameObject.FindWithTag("PlayerCar").transform.position.z +400))
					trafficPool[c].gameObject.active = false;
				
				// Overwritten for each entry, so after the loop it holds the speed of the last
				// processed entry, which UpdateGear reads.
				currentMotorTorque = trafficPool[c].rigidbody.velocity.magnitude;
			}
		}
		
	}
	/// <summary>
	/// Shifts up when speed times 0.45 times the ratio reaches maxRPM, and down at minRPM or below,
	/// within the ratio list. Speed 50 at ratio 4 gives 90, between 50 and 100, so no shift.
	/// currentGear is shared by all traffic.
	/// </summary>
	public virtual void UpdateGear()
	{
		float gearValue = (currentMotorTorque * 0.45F) * gearRatio[currentGear];
		if(gearValue >= maxRPM && currentGear < gearRatio.Length-1)
			currentGear +=1;
		if(gearValue <= minRPM && currentGear > 0)
			currentGear -=1;
	}
}
