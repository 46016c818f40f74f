/*
 * Drives a rival car. Start copies mass, drag, gear ratios, top speed and acceleration plus 2 from
 * the PlayerCar. It then lowers the centre of mass and builds wheel colliders with skid scripts.
 * Each physics step sets speed-based drag and pushes forward from every grounded, upright wheel.
 * It scales acceleration by stage visibility and by position relative to the player, and steers
 * from AutoSteering. It deactivates the car when it falls or drops far behind, then shifts gears.
 */
using UnityEngine;

public class RivalMat : MonoBehaviour 
{
	[HideInInspector] public Wheel[] wheels;
	public Transform[] FrontWheels;
	public Transform[] RearWheels;

	public float suspensionDistance;
	public float suspensionSpringFront;
	public float suspensionSpringRear;

	[HideInInspector] public float currentMotorPower;
	[HideInInspector] public float currentBrakePower;

	[HideInInspector] public float wheelRPM;

	public float maxRPM = 100;
	public float minRPM = 50;
	public float topSpeed = 250;
	public float acceleration = 40;
	public float[] gearRatio;
	public int currentGear;
	
	private float currentWheelRPM;
	
	private WheelFrictionCurve wheelFrictionCurve;

	public Transform wheel;
	
	public LayerMask brakeRayLayerMask;
	
	public AudioClip tireScreechSFX;
	public Material skidMaterial;
	
	public RivalMat()
	{
		maxRPM = 100;
		minRPM = 50;
		topSpeed = 250;
		acceleration = 40;
	}

	private float currentDrag;
	
	void Start()
	{
		Acceleration accScript = GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Acceleration)) as Acceleration;
		currentDrag = GameObject.FindWithTag("PlayerCar").rigidbody.drag;
		rigidbody.mass = GameObject.FindWithTag("PlayerCar").rigidbody.mass;
		
		acceleration = accScript.acceleration + 2;
		// The rival holds the player's gearRatio array itself, not a copy.
		gearRatio = accScript.gearRatio;
		topSpeed = accScript.topSpeed;
		
		CenterOfMass();
		SetWheels();
		
		currentPos = transform.TransformPoint(Vector3.forward).z;
		currentAcceleration = acceleration;
	}

	public virtual void CenterOfMass()
	{
		rigidbody.centerOfMass = new Vector3(0, -5, 0);
	}

	public virtual void SetWheels()
	{
		SetupWheelFrictionCurve();
		
		// j runs across both loops, front wheels first, so wheels needs at least
		// FrontWheels.Length + RearWheels.Length slots.
		int j = 0;
		
		for(int i = 0; i < FrontWheels.Length; i++)
		{
			wheels[j] = CreateWheelCollider(FrontWheels[i], true);
			j++;
		}
		
		for(int i = 0; i < RearWheels.Length; i++)
		{
			wheels[j] = CreateWheelCollider(RearWheels[i], false);
			j++;
		}
	}

	public virtual void SetupWheelFrictionCurve()
	{
		WheelFrictionCurve wFC = new WheelFrictionCurve();
		wFC.extremumSlip = 0.5f;
		wFC.extremumValue = 2870.0f;
		wFC.asymptoteSlip = 1.5f;
		wFC.asymptoteValue = 3400.0f;
		wFC.stiffness = 0.1f;
		
		wheelFrictionCurve = wFC;
	}

	public virtual Wheel CreateWheelCollider(Transform t, bool isFrontWheel)
	{ 
		GameObject wColliderGO = new GameObject(t.name + "_Collider");
		wColliderGO.transform.position = t.position;
		wColliderGO.transform.rotation = t.rotation;
		wColliderGO.transform.parent = t.parent;
		
		WheelCollider wC = wColliderGO.AddComponent(typeof(WheelCollider)) as WheelCollider;
		// Every collider takes its radius from half the bounds height of the single wheel
		// renderer.
		wC.radius = this.wheel.renderer.bounds.size.y / 2;
		wC.suspensionDistance = suspensionDistance;
		wC.sidewaysFriction = wheelFrictionCurve;
		
		RivalMatSkidMesh skidScript = wColliderGO.AddComponent(typeof(RivalMatSkidMesh)) as RivalMatSkidMesh;
		skidScript.isFrontWheel = isFrontWheel;
		skidScript.tireScreechSFX = tireScreechSFX;
		skidScript.skidMaterial = skidMaterial;

		Wheel wheel = new Wheel();

		if(isFrontWheel)
		{
			// Front graphics get an extra _SteerCollum parent. Steering turns that parent on y
			// while FixedUpdate spins the graphic on x, so the two rotations stay separate.
			wColliderGO = new GameObject(t.name + "_SteerCollum");
			wColliderGO.transform.position = t.position;
			wColliderGO.transform.rotation = t.rotation;
			wColliderGO.transform.parent = t.parent;

			t.parent = wColliderGO.transform;
			
			wheel.steerWheel = true;
			
			float spring = suspensionSpringFront;
			// JointSpring is a struct, so the copy is edited and then assigned back.
			JointSpring jSpring = wC.suspensionSpring;
			jSpring.spring = spring;
			wC.suspensionSpring = jSpring;
		}
		else
		{
			wheel.driveWheel = true;
			
			float spring = suspensionSpringRear;
			JointSpring jSpring = wC.suspensionSpring;
			jSpring.spring = spring;
			wC.suspensionSpring = jSpring;
		}

		wheel.collider = wC;
		wheel.wheelGraphic = t;

		return wheel;
	}
	
	bool stageVisible;

	private Vector3 playerMatPos;
	private Vector3 matPos;

	void FixedUpdate()
	{			
		dir = transform.InverseTransformDirection(transform.forward);
		dir = dir.normalized;
		dir.x = 0;
		dir.y = 0;

		// Drag grows with the square root of speed, so a speed of 25 gives 0.475.
		currentDrag = Mathf.Sqrt(rigidbody.velocity.magnitude) * 0.095f;
		rigidbody.drag = currentDrag;
		
		for(int i = 0; i < wheels.Length; i++)
		{
			wheelRPM = wheels[i].collider.rpm;
			if(wheels[i].collider.GetGroundHit(out hit))
			{
				carDir = transform.TransformDirection(Vector3.forward);
				dir = dir.normalized;
				
				upDir = transform.TransformDirection(Vector3.up);
				float normAngle = Vector3.Dot(upDir, Vector3.up);
				
				if(Mathf.Approximately(Mathf.Sign(normAngle), 1))
				{
					// Only the sign of forwardDir.z survives normalizing a vector that has only a
					// z part.
					dir.z = dir.z / hit.forwardDir.z;
					dir = dir.normalized;
					
					// Example: topSpeed 250, acceleration 42, five gears and ratio 2.5 give a
					// force of 21000. This is added once per grounded wheel.
					rigidbody.AddRelativeForce(dir * (topSpeed * acceleration * (gearRatio.Length / gearRatio[currentGear])));
					rayOrigin = transform.TransformPoint(Vector3.forward * 2.5f);
				}
				
				playerMatPos = GameObject.FindWithTag("PlayerCar").transform.TransformPoint(Vector3.one);
				matPos = transform.TransformPoint(Vector3.one);
				
				AutoSteering aSteer = gameObject.GetComponent(typeof(AutoSteering)) as AutoSteering;
				stageVisible = aSteer.stageVisible;
				
				// Multipliers apply to the acceleration stored in Start, so they never compound.
				// Out of view, the rival gets a quarter when ahead and 1.14 times when behind. In
				// view, it gets 1.18 times.
				if(!stageVisible)
				{
					if(matPos.z > playerMatPos.z)
					{
						float xPos = matPos.x - playerMatPos.x;
						float yPos = matPos.y - playerMatPos.y;
						float zPos = matPos.z - playerMatPos.z;
						
						acceleration = currentAcceleration / 4;
					}
					else
					{
						acceleration = currentAcceleration * 1.14f;
					}
				}
				else
				{
					acceleration = currentAcceleration * 1.18f;
				}
				
				// Each step spins the graphic by 1.5 times the speed in degrees, capped at 45. A
				// speed of 20 gives 30 degrees.
				float rotationVal = Mathf.Clamp(rigidbody.velocity.magnitude * 1.5f, 0, 45);
				wheels[i].wheelGraphic.Rotate(Vector3.right * rotationVal);
				
				// Steering applies only when the rival is ahead, or less than 0.5 behind the
				// player in z. AutoSteering's angle is converted from radians and clamped to plus
				// or minus 14 degrees.
				if(wheels[i].steerWheel && matPos.z + 0.5f > playerMatPos.z)
				{
					float delta = playerMatPos.x - matPos.x;
					float correction = delta * 1.9f;
					
					steerScript = gameObject.GetComponent(typeof(AutoSteering)) as AutoSteering;
					wheels[i].collider.steerAngle = Mathf.Clamp(steerScript.steeringAngle * Mathf.Rad2Deg, -14, 14);
					
					float wheelGraphsSteerAngle = wheels[i].collider.steerAngle;
					
					Vector3 wheelGraphParentLocalEulRot = wheels[i].wheelGraphic.parent.localEulerAngles;
					wheelGraphParentLocalEulRot.y = wheelGraphsSteerAngle;
					wheels[i].wheelGraphic.parent.localEulerAngles = wheelGraphParentLocalEulRot;			
				}
			}
		}
		
		// playerMatPos is refreshed only while a wheel is grounded. In the air, the 80-unit check
		// uses its last value.
		if(transform.position.y < -0.9f)
		{
			gameObject.active = false;
		}
		else
		{
			if(transform.position.z < playerMatPos.z - 80)
				gameObject.active = false;
		}
		
		currentMotorTorque = rigidbody.velocity.magnitude;
		
		UpdateGear();
	}
	
	private float currentAcceleration;
	
	private float currentPos;

	public virtual void UpdateGear()
	{
		// Example: ratio 3 at speed 80 gives 108, at least maxRPM, so it shifts up one gear unless
		// already in the top gear.
		float gearRPM = currentMotorTorque * 0.45f * gearRatio[currentGear];

		if(gearRPM >= maxRPM && currentGear < gearRatio.Length - 1)
			currentGear++;
		
		if(gearRPM <= minRPM && currentGear > 0)
			currentGear--;
	}
	
	private float currentMotorTorque;
	private Vector3 carDir;
	private Vector3 upDir;
	
	private RaycastHit rayHit;
	private Vector3 rayOrigin;

	AutoSteering steerScript;
	float distanceTravelled = 0;
	
	private WheelHit hit;

	private Vector3 dir;
	
	void Main()
	{
		// Sizes wheels to hold exactly the front and rear wheels that SetWheels fills.
		wheels = new Wheel[FrontWheels.Length + RearWheels.Length];
	}
}
