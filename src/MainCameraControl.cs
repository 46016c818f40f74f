/*
 * Moves a chase camera behind the object tagged PlayerCar on every physics step and points it at a
 * marker object tagged DriverEyeLevel. FixedUpdate takes the horizontal position from the car and
 * eases the height toward a target chosen by downward probes. It then aims at the marker, which it
 * also pins to a height of 2. StartGame is separate: it switches on the car's Acceleration
 * behaviour and the driving buttons.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MainCameraControl : MonoBehaviour
{
    [HideInInspector]
    public Transform otherTransform;
    public float height;
    public float distance;
    private Vector3 newPosition;
    public int currentGear;
    private float fieldOfViewLerp;
    private float currentFieldOfView;
    private float nextFieldOfView;
    public float fieldOfView;
    public LayerMask cameraHeightLayerMask;
    private GameObject driverEyeLevel;
    private float newHeight;
    private Vector3 camPosition;
    private RaycastHit rayHit;

    /// <summary>
    /// These are defaults for the serialized fields; values saved on the component in the editor
    /// replace them.
    /// </summary>
    public MainCameraControl()
    {
        this.height = (float) 2.5f;
        this.distance = 9.2f;
        this.fieldOfView = 38;
    }

    public virtual void FixedUpdate()
    {
        // Creates the look-at target once when none carries the tag, and otherwise uses the object
        // that has it.
        this.driverEyeLevel = GameObject.FindWithTag("DriverEyeLevel");
        if (!(bool)(UnityEngine.Object) this.driverEyeLevel)
        {
            this.driverEyeLevel = new GameObject("DriverEyeLevel");
            this.driverEyeLevel.tag = "DriverEyeLevel";
            this.driverEyeLevel.AddComponent(typeof(DriverEyeLevel));
        }
        if ((bool)(UnityEngine.Object) GameObject.FindWithTag("PlayerCar"))
        {
            // TransformPoint(Vector3.one) gives the point one unit right, up and forward of the
            // car in its own frame, so the camera follows the car's rotation as well as its
            // position.
            this.newPosition = GameObject.FindWithTag("PlayerCar").transform.TransformPoint(Vector3.one);
        }
        float camHeight;
        int eyeHeight = 2;
        Vector3 eyePosition = driverEyeLevel.transform.position;
        // The marker keeps its own x and z, but its height is reset to 2 on every step.
        eyePosition.y = (float) eyeHeight;
        this.driverEyeLevel.transform.position = eyePosition;
        this.newPosition.z = (float) (newPosition.z - distance);
        camHeight = default(float);
        // Up to four rays of length 10 are cast straight down, in this order: from the camera, 2
        // units forward, 2 forward and 0.35 right, then 2 forward and 0.35 left. Only the first
        // ray that hits decides. A hit on an object with a Rigidbody aims 1.2 above the hit point;
        // any other hit aims at the height field.
        if (Physics.Raycast(this.transform.position, -Vector3.up, out this.rayHit, (float) 10))
            if ((bool)(UnityEngine.Object) this.rayHit.rigidbody)
            {
                this.newHeight = (float) (rayHit.point.y + 1.2f);
                // Each step closes 13 percent of the remaining gap: going from y 5 toward 2.5
                // gives 5 - 2.5 * 0.13 = 4.675.
                camHeight = Mathf.Lerp(this.transform.position.y, this.newHeight, 0.13f);
            }
            else
            {
                camHeight = Mathf.Lerp(this.transform.position.y, this.height, 0.13f);
            }
        
        else
            if (Physics.Raycast(this.transform.position + (Vector3.forward * (float) 2), -Vector3.up, out this.rayHit, (float) 10))
                if ((bool)(UnityEngine.Object) this.rayHit.rigidbody)
                {
                    this.newHeight = (float) (rayHit.point.y + 1.2f);
                    camHeight = Mathf.Lerp(this.transform.position.y, this.newHeight, 0.13f);
                }
                else
                {
                    camHeight = Mathf.Lerp(this.transform.position.y, this.height, 0.13f);
                }
            
            else
                if (Physics.Raycast(this.transform.position + (Vector3.forward * (float) 2) + (Vector3.right * 0.35f), -Vector3.up, out this.rayHit, (float) 10))
                    if ((bool)(UnityEngine.Object) this.rayHit.rigidbody)
                    {
                        this.newHeight = (float) (rayHit.point.y + 1.2f);
                        camHeight = Mathf.Lerp(this.transform.position.y, this.newHeight, 0.13f);
                    }
                    else
                    {
                        camHeight = Mathf.Lerp(this.transform.position.y, this.height, 0.13f);
                    }
                
                else
                    if (Physics.Raycast(this.transform.position + (Vector3.forward * (float) 2) - (Vector3.right * 0.35f), -Vector3.up, out this.rayHit, (float) 10))
                        if ((bool)(UnityEngine.Object) this.rayHit.rigidbody)
                        {
                            this.newHeight = (float) (rayHit.point.y + 1.2f);
                            camHeight = Mathf.Lerp(this.transform.position.y, this.newHeight, 0.13f);
                        }
                        else
                        {
                            camHeight = Mathf.Lerp(this.transform.position.y, this.height, 0.13f);
                        }
                    
                    else
                    {
                        // No probe hit anything, so the camera eases toward the fixed height.
                        camHeight = Mathf.Lerp(this.transform.position.y, this.height, 0.13f);
                    }
        this.camPosition = this.newPosition;
        // Only the Set below takes effect, and it overwrites all three components. For example, a
        // car point at x 4 gives (4 - 1) / 1.5 = 2.
        float camX = (float) (newPosition.x - 1) / 1.5f;
        this.camPosition.Set(camX, camHeight, this.newPosition.z);
        this.transform.position = this.camPosition;
        this.transform.LookAt(this.driverEyeLevel.transform);
    }

    /// <summary>
    /// Turns on the car's Acceleration behaviour and the GUITextures of the objects tagged
    /// Gas_Pedal, Pause_Btn, NOS and Reverse_Pedal. Each tag must match an object that carries that
    /// component.
    /// </summary>
    public virtual void StartGame()
    {
        ((Behaviour) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Acceleration)))).enabled = true;
        ((Behaviour) ((Component) GameObject.FindWithTag("Gas_Pedal").GetComponent(typeof(GUITexture)))).enabled = true;
        ((Behaviour) ((Component) GameObject.FindWithTag("Pause_Btn").GetComponent(typeof(GUITexture)))).enabled = true;
        ((Behaviour) ((Component) GameObject.FindWithTag("NOS").GetComponent(typeof(GUITexture)))).enabled = true;
        ((Behaviour) ((Component) GameObject.FindWithTag("Reverse_Pedal").GetComponent(typeof(GUITexture)))).enabled = true;
    }

    public virtual void Main()
    {
    }
}
