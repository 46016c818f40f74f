/*
 * Builds and drives a physics car. At startup it gives each front and rear wheel graphic its own
 * WheelCollider. On each physics step it pushes the body forward for every grounded wheel unless
 * the car is braking. Three forward raycasts against speeControlLayerMask raise drag and set
 * braking when something is within 15 units. Update spins the wheel graphics and turns the
 * steering pivots to match each collider's steer angle. SetupWheel writes into wheels by index, so
 * Main must have sized that array first.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class CopCar_Setup : MonoBehaviour
{
    public Transform[] frontWheels;
    public Transform[] rearWheels;
    public float frontSuspensionSpring = 100f;
    public float rearSuspensionSpring = 150f;
    public float wheelMass = 2f;
    public float suspensionDist = 0.05f;
    public float wheelDamper = 180f;
    public Transform wheelRadiusGraphic;
    /// <summary>
    /// Holds one entry per wheel graphic, front wheels first and then rear wheels.
    /// </summary>
    private Wheel[] wheels;
    /// <summary>
    /// Sideways friction shared by every collider; each collider gets its own copy of this struct.
    /// </summary>
    private WheelFrictionCurve wfc;
    public Transform centerOfMass;
    public LayerMask speeControlLayerMask;
    public float maxTurn = 30f;
    private float oldCameraAngle;
    /// <summary>
    /// Indexed by currentGear, so it needs at least one entry.
    /// </summary>
    public float[] gearRatio;
    private float currentRPM;
    public float topSpeed = 180;
    /// <summary>
    /// Stored as a float but cast to int to index gearRatio.
    /// </summary>
    public float currentGear;
    public float maxRPM = 100;
    public float minRPM = 50;
    private float engineTorque;
    private float brakePower;
    private float speedTemp;
    public float acceleration = 6.5f;
    /// <summary>
    /// Set by the raycasts in FixedUpdate; while it is true, no drive force is added.
    /// </summary>
    public bool braking;

    public virtual void Start()
    {
        // centerOfMass is given the marker's place in the car.
        this.rigidbody.centerOfMass = this.transform.InverseTransformPoint(this.centerOfMass.position);
        // The friction curve must exist before SetupWheel runs, because each collider copies wfc
        // when it is created.
        this.SetupWheelFrictionCurve();
        this.SetupWheel();
    }

    public virtual void SetupWheel()
    {
        // index carries on through both loops, so the rear wheels land right after the front
        // wheels in wheels.
        int index = 0;
        Transform wheelGraphic;
        int index0 = 0;
        Transform[] wheelGraphic0 = this.frontWheels;
        int length = ((System.Array) wheelGraphic0).Length;
        while (index0 < length) {
            wheelGraphic = wheelGraphic0[index0];
            this.wheels[index] = this.CreateWheelCollider(wheelGraphic, true);
            index++;
            index0++;
        }
        int index1 = 0;
        Transform[] wheelGraphic1 = this.rearWheels;
        int length1 = ((System.Array) wheelGraphic1).Length;
        while (index1 < length1) {
            wheelGraphic = wheelGraphic1[index1];
            this.wheels[index] = this.CreateWheelCollider(wheelGraphic, false);
            index++;
            index1++;
        }
    }

    public virtual void SetupWheelFrictionCurve()
    {
        this.wfc = new WheelFrictionCurve();
        this.wfc.extremumSlip = 7.5f;
        this.wfc.extremumValue = 220f;
        this.wfc.asymptoteSlip = 9.5f;
        this.wfc.asymptoteValue = 110f;
        this.wfc.stiffness = 0.85f;
    }

    /// <summary>
    /// Creates a sibling object at the graphic's position and rotation, holding a WheelCollider.
    /// For front wheels it also puts a _steerCollum pivot between the graphic and its parent, which
    /// Update turns for steering.
    /// </summary>
    public virtual Wheel CreateWheelCollider(Transform wheelGraphic, bool isFrontWheel)
    {
        GameObject colliderObject = new GameObject(Boo.Lang.Runtime.RuntimeServices.op_Addition(((UnityEngine.Object) wheelGraphic).name, "_collider"));
        colliderObject.transform.parent = wheelGraphic.parent;
        colliderObject.transform.position = ((UnityEngine.Component) wheelGraphic).transform.position;
        colliderObject.transform.rotation = ((UnityEngine.Component) wheelGraphic).transform.rotation;
        WheelCollider wc = (WheelCollider) colliderObject.AddComponent(typeof(WheelCollider));
        wc.sidewaysFriction = this.wfc;
        // The radius is half the world height of wheelRadiusGraphic's renderer, and every wheel
        // uses it. A tyre 0.7 tall gives 0.35.
        float handleRadius = ((UnityEngine.Component) this.wheelRadiusGraphic).renderer.bounds.size.y / 2;
        wc.radius = handleRadius;
        wc.suspensionDistance = this.suspensionDist;
        wc.mass = this.wheelMass;
        // suspensionSpring is a struct copy, so these changes take effect only when it is written
        // back before return.
        JointSpring wcSus = wc.suspensionSpring;
        wcSus.damper = this.wheelDamper;
        Wheel wheel = new Wheel();
        wheel.wheelGraphic = wheelGraphic;
        wheel.collider = wc;
        if (isFrontWheel) {
            colliderObject = new GameObject(Boo.Lang.Runtime.RuntimeServices.op_Addition(((UnityEngine.Object) wheelGraphic).name, "_steerCollum"));
            colliderObject.transform.position = ((UnityEngine.Component) wheelGraphic).transform.position;
            colliderObject.transform.rotation = ((UnityEngine.Component) wheelGraphic).transform.rotation;
            colliderObject.transform.parent = ((UnityEngine.Component) wheelGraphic).transform.parent;
            ((UnityEngine.Component) wheelGraphic).transform.parent = colliderObject.transform;
            wheel.steerWheel = true;
            wcSus.spring = this.frontSuspensionSpring;
        }
        else {
            wheel.driveWheel = true;
            wcSus.spring = this.rearSuspensionSpring;
        }
        wc.suspensionSpring = wcSus;
        return wheel;
    }

    public virtual void UpdateGear()
    {
        // RPM is speed divided by 1.7, times the current ratio. Speed 17 with a ratio of 10 gives
        // 100, which shifts up when maxRPM is 100.
        this.currentRPM = this.rigidbody.velocity.magnitude / 1.7f * this.gearRatio[(int) this.currentGear];
        // The upper bound keeps currentGear inside gearRatio; each call moves at most one gear up.
        if ((this.currentRPM >= this.maxRPM) && (this.currentGear < UnityScript.Lang.Extensions.get_length((System.Array) this.gearRatio) - 1)) {
            this.currentGear += 1;
        }
        // Shifting down stops at gear 0.
        if ((this.currentRPM <= this.minRPM) && (this.currentGear > 0)) {
            this.currentGear -= 1;
        }
    }

    public virtual void Update()
    {
        WheelHit wheelHit = default(WheelHit);
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array) this.wheels); i++) {
            Vector3 dirV = ((UnityEngine.Component) this.wheels[i].wheelGraphic).transform.TransformDirection(Vector3.right);
            // Spins each graphic about its local x axis by speed × 1.03 degrees per frame. Speed
            // is a magnitude and never negative, so the spin direction never reverses.
            this.wheels[i].wheelGraphic.Rotate(Vector3.right * (this.rigidbody.velocity.magnitude * 1.03f), Space.Self);
            // Only front wheels have the steering pivot as parent, so only they copy steerAngle
            // into the pivot's local yaw.
            if (this.wheels[i].steerWheel) {
                float steerAngle = this.wheels[i].collider.steerAngle;
                Vector3 euler = this.wheels[i].wheelGraphic.parent.localEulerAngles;
                euler.y = steerAngle;
                this.wheels[i].wheelGraphic.parent.localEulerAngles = euler;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        this.UpdateGear();
        WheelHit wheelHit = default(WheelHit);
        RaycastHit breakcast = default(RaycastHit);
        // Force per grounded wheel is topSpeed × (gear + 1) × acceleration × ratio. In gear 1 with
        // ratio 2 that is 180 × 2 × 6.5 × 2 = 4680.
        float power = this.topSpeed * (this.currentGear + 1) * this.acceleration * this.gearRatio[(int) this.currentGear];
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array) this.wheels); i++) {
            // Force is added once for each grounded wheel, so four touching wheels push four times
            // as hard. braking here still holds the value set on the previous step.
            if (this.wheels[i].collider.GetGroundHit(out wheelHit) && !this.braking) {
                Vector3 dirV = ((UnityEngine.Component) this).transform.TransformDirection(Vector3.forward);
                this.rigidbody.AddForce(dirV * power);
            }
        }
        // Each ray starts one unit along each local axis from the car, half a unit up, and runs
        // along world forward for 15 units. The centre ray is tried first, then the rays offset
        // 0.6 to each side.
        if (UnityEngine.Physics.Raycast(((UnityEngine.Component) this).transform.TransformPoint(Vector3.one) + Vector3.up * 0.5f, Vector3.forward, out breakcast, 15, ((UnityEngine.LayerMask) this.speeControlLayerMask))) {
            // Drag rises with speed and as the obstacle gets closer: speed 20 with a hit 5 units
            // away gives drag 0.2.
            this.rigidbody.drag = this.rigidbody.velocity.magnitude * 0.05f / breakcast.distance;
            this.braking = true;
        }
        else if (UnityEngine.Physics.Raycast(((UnityEngine.Component) this).transform.TransformPoint(Vector3.one) - Vector3.right * 0.6f + Vector3.up * 0.5f, Vector3.forward, out breakcast, 15, ((UnityEngine.LayerMask) this.speeControlLayerMask))) {
            this.rigidbody.drag = this.rigidbody.velocity.magnitude * 0.05f / breakcast.distance;
            this.braking = true;
        }
        else if (UnityEngine.Physics.Raycast(((UnityEngine.Component) this).transform.TransformPoint(Vector3.one) + Vector3.right * 0.6f + Vector3.up * 0.5f, Vector3.forward, out breakcast, 15, ((UnityEngine.LayerMask) this.speeControlLayerMask))) {
            this.rigidbody.drag = this.rigidbody.velocity.magnitude * 0.05f / breakcast.distance;
            this.braking = true;
        }
        else {
            // With nothing ahead, drag goes back to 0 and drive force resumes on the next step.
            this.rigidbody.drag = 0;
            this.braking = false;
        }
    }

    public virtual void Main()
    {
        // Makes one slot per front and rear wheel; SetupWheel fills them.
        this.wheels = new Wheel[this.frontWheels.Length + this.rearWheels.Length];
    }
}
