/*
 * Turns a traffic vehicle's wheel meshes into physics wheels at Start. It lowers the rigidbody's
 * centre of mass, builds one sideways friction curve, and gives each front and rear wheel
 * transform a new WheelCollider object beside it, recorded in wheels with front wheels first.
 * Front wheels are put under a new steer object and flagged to steer; rear wheels are flagged to
 * drive. Traffic_Acceleration_Front reads wheels to spin graphics and apply force.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TrafficWheelSetup : MonoBehaviour
{
	public Transform[] FrontWheels;
	public Transform[] RearWheels;
	public float suspensionDistance;
	public float suspensionSpringFront;
	public float suspensionSpringRear;
	public Transform wheel;
	[HideInInspector]
	public Wheel[] wheels;
	
	private WheelFrictionCurve wheelFrictionCurve;

	public virtual void Start ()
	{
		CenterOfMass();
		SetWheels();
	}
	
	public virtual void CenterOfMass()
	{
		// The centre of mass sits one unit below the body's local origin.
		rigidbody.centerOfMass = new Vector3(0,-1,0);
	}
	
	public virtual void SetWheels()
	{
		// The curve must be built before CreateWheelCollider assigns it to each collider.
		SetupWheelFrictionCurve();
		
		// count carries on from the front loop into the rear loop: with 2 front and 2 rear wheels
		// the rear ones fill indices 2 and 3. wheels must already be sized by Main.
		int count = 0;
		foreach(Transform t in FrontWheels)
		{
			wheels[count] = CreateWheelCollider(t,true);
			
			count++;
		}
		
		foreach(Transform t in RearWheels)
		{
			wheels[count] = CreateWheelCollider(t,false);
			
			count++;
		}
	}
	
	public virtual void SetupWheelFrictionCurve()
	{
		WheelFrictionCurve tempToCopy = new WheelFrictionCurve();
		// Sideways friction reaches 100 at slip 2.5 and 200 from slip 4.5, scaled by stiffness
		// 0.2.
		tempToCopy.extremumSlip = 2.5F;
		tempToCopy.extremumValue = 100;
		tempToCopy.asymptoteSlip = 4.5F;
		tempToCopy.asymptoteValue = 200;
		tempToCopy.stiffness = 0.2F;
		wheelFrictionCurve = tempToCopy;
	}
	
	public virtual Wheel CreateWheelCollider(Transform t, bool isFrontWheel)
	{		
		WheelCollider wc;
		// The collider gets its own object at the wheel's position, rotation and parent, so the
		// wheel mesh itself carries no collider.
		GameObject go = new GameObject(t.name + "_Collider");
		go.transform.position = t.position;
		go.transform.rotation = t.rotation;
		go.transform.parent = t.parent;
		wc = go.AddComponent(typeof(WheelCollider)) as WheelCollider;
		
		// Every collider takes its radius from the wheel field's renderer, half its bounds height;
		// for example, a 0.7 tall wheel gives 0.35. The local wheel declared below hides that
		// field, hence this.wheel.
		wc.radius = this.wheel.renderer.bounds.size.y/2;
		wc.suspensionDistance = suspensionDistance;
		wc.sidewaysFriction = wheelFrictionCurve;
		
		Wheel wheel = new Wheel();
		
		if(isFrontWheel)
		{
			go = new GameObject(t.name + "_SteerCollum");
			go.transform.position = t.position;
			go.transform.rotation = t.rotation;
			go.transform.parent = t.parent;
			
			// The wheel mesh now hangs under the steer object, which has the pose and parent the
			// mesh had.
			t.parent = go.transform;
			wheel.steerWheel = true;
			
			float wheelSpring = suspensionSpringFront;
			// JointSpring is a struct, so it is copied, changed and written back; setting the
			// field on the property directly would not compile.
			JointSpring wheelSuspensionSpring = wc.suspensionSpring;
			wheelSuspensionSpring.spring = wheelSpring;
			wc.suspensionSpring = wheelSuspensionSpring;
		}
		else
		{
			wheel.driveWheel = true;
			
			float wheelRearSpring = suspensionSpringRear;
			JointSpring wheelRearSuspensionSpring = wc.suspensionSpring;
			wheelRearSuspensionSpring.spring = wheelRearSpring;
			wc.suspensionSpring = wheelRearSuspensionSpring;
		}
		wheel.collider = wc;
		wheel.wheelGraphic = t;
		
		return wheel;
	}
	
	public virtual void Main ()
	{
		// Sized to hold every front and rear wheel; SetWheels writes by index and needs this to
		// run first.
		wheels = new Wheel[FrontWheels.Length + RearWheels.Length];
	}
}
