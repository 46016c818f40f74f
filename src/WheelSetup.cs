/*
 * Builds the car's wheel physics at Start. It first moves the rigidbody's center of mass. Then,
 * for each front and rear wheel transform, it creates a sibling object carrying a WheelCollider
 * plus Dust, SkidMeshCreator and GravelAudio components, all sharing one sideways friction curve.
 * Front wheels are re-parented under a new steering column, flagged to steer and given the front
 * spring. Rear wheels are flagged as drive wheels and given the rear spring. Results fill the
 * wheels array, front wheels first. Main sizes this array, and it must be sized before Start or
 * the indexing fails.
 */
using UnityEngine;

[System.Serializable]
public class WheelSetup : MonoBehaviour
{    
    /// <summary>
    /// Read only when the friction curve is built; each collider keeps its own copy of the struct,
    /// so later changes do not reach existing colliders.
    /// </summary>
    public float wheelStiffness = 0.55F;

	public Transform[]  FrontWheels;
	public Transform[]  RearWheels;
	public float suspensionDistance;
	public  float suspensionSpringFront;
	public  float suspensionSpringRear;	
	public     Transform wheel;
	public     GameObject dust;
	public     LayerMask dustLayerMask;
	public     AudioClip tireScreechSFX;
	public     Material rubberMaterial;
	public     AudioClip gravelAudioClip;
	public     LayerMask gravelLayerMask;
	
    /// <summary>
    /// Filled by SetupWheelFrictionCurve, which SetWheels calls before creating any collider.
    /// </summary>
    WheelFrictionCurve wheelFrictionCurve;
	[HideInInspector]
    public Wheel[] wheels;
    
    
	public virtual void Start () {		
		CenterOfMass();
		SetWheels();
    }
	
	public virtual void CenterOfMass ()  {
   
        // Local offset of 0.2 below and 0.5 forward of the body origin.
        rigidbody.centerOfMass = new Vector3(0, -0.20F, 0.50F);
    }

    public virtual void SetWheels()  {
		SetupWheelFrictionCurve();

        // The index carries on across both loops, so 2 front and 2 rear wheels land at 0–1 and
        // 2–3.
        int wheelColliderIndex = 0;

        foreach (Transform travelTransform in FrontWheels){
			wheels[wheelColliderIndex] = CreateWheelCollider(travelTransform, true);
			wheelColliderIndex++;
        }
        
        foreach (Transform travelTransform in RearWheels){
				wheels[wheelColliderIndex] = CreateWheelCollider(travelTransform, false);
				wheelColliderIndex++;
		}
	}

	public virtual void SetupWheelFrictionCurve ()  {
		// This local shadows the field until the final assignment below copies it in.
		WheelFrictionCurve wheelFrictionCurve = new WheelFrictionCurve();			
		wheelFrictionCurve.extremumSlip = 0.5F;
		wheelFrictionCurve.extremumValue = 2870F;
		wheelFrictionCurve.asymptoteSlip = 1.50F;
		wheelFrictionCurve.asymptoteValue = 3400F;
		wheelFrictionCurve.stiffness = wheelStiffness;

		this.wheelFrictionCurve = wheelFrictionCurve;
	}

	public virtual Wheel CreateWheelCollider(Transform t, bool isFrontWheel) {
        GameObject wheelColliderGO = new GameObject(t.name + "_Collider");
        wheelColliderGO.transform.position = t.position;
        wheelColliderGO.transform.rotation = t.rotation;
        // The collider becomes a sibling of the wheel graphic, with the same pose, rather than its
        // child.
        wheelColliderGO.transform.parent = t.parent;
        
        WheelCollider wheelCollider = (WheelCollider)wheelColliderGO.AddComponent(typeof(WheelCollider));
        // Every wheel uses the radius of the single wheel renderer: half its bounds height, so a
        // height of 0.7 gives 0.35.
        wheelCollider.radius = wheel.renderer.bounds.size.y / 2F;
        wheelCollider.suspensionDistance = suspensionDistance;
        wheelCollider.sidewaysFriction = wheelFrictionCurve;
        
		Dust dustScript = (Dust)wheelColliderGO.AddComponent(typeof(Dust));
		dustScript.dustLayerMask = dustLayerMask;
		dustScript.dust = dust;
		
		// Requires an object tagged AudioPosition; skid and gravel audio both use it.
		Transform audioPosition = GameObject.FindWithTag("AudioPosition").transform;
		SkidMeshCreator skidScript = (SkidMeshCreator)wheelColliderGO.AddComponent(typeof(SkidMeshCreator));
		skidScript.isFrontWheel = isFrontWheel;
		skidScript.tireScreechSFX = tireScreechSFX;
		skidScript.rubberMaterial = rubberMaterial;
		skidScript.gravelLayerMask = gravelLayerMask;
		skidScript.playerAudioPosition = audioPosition;
		
		GravelAudio gravelScript = (GravelAudio)wheelColliderGO.AddComponent(typeof(GravelAudio));
		gravelScript.gravelAudioClip = gravelAudioClip;
		gravelScript.gravelRaycast_LM = gravelLayerMask;
		gravelScript.playerAudioPosition = audioPosition;
		
        Wheel newWheel = new Wheel();
        
        if (isFrontWheel) {
            // The column copies the wheel's pose, so inserting it between the wheel and its old
            // parent leaves the wheel's world pose unchanged.
            GameObject steerCollumGO = new GameObject(t.name + "_SteerCollum");
            steerCollumGO.transform.position = t.position;
            steerCollumGO.transform.rotation = t.rotation;
            steerCollumGO.transform.parent = t.parent;
            t.parent = steerCollumGO.transform;
    
    		newWheel.steerWheel = true;
    		// JointSpring is a struct, so it is copied, changed and assigned back; editing the
    		// copy alone would have no effect.
    		JointSpring spring = wheelCollider.suspensionSpring;
    		spring.spring = suspensionSpringFront;
    		wheelCollider.suspensionSpring = spring;
        } else {
			newWheel.driveWheel = true;
			JointSpring spring = wheelCollider.suspensionSpring;
			spring.spring = suspensionSpringRear;
			wheelCollider.suspensionSpring = spring;
		}
        
        newWheel.collider = wheelCollider;
        newWheel.wheelGraphic = t;

        return newWheel;
    }
	public virtual void Main () {
	// Leaves one slot for every front and rear wheel, as SetWheels expects.
	wheels = new Wheel[FrontWheels.Length + RearWheels.Length];
	}
}
