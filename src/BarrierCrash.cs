/*
 * After the PlayerCar-tagged object hits this barrier, each later frame with that car above y 0.4
 * sets the SnapCam's captureImage flag. collided is never cleared, so these requests continue
 * after the hit.
 */
using System;
using UnityEngine;

[Serializable]
public class BarrierCrash : MonoBehaviour
{
    bool collided;

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("PlayerCar"))
        {
            collided = true;
        }
    }

    public virtual void Update()
    {
        Transform playerCar = GameObject.FindWithTag("PlayerCar").transform;
        if (collided)
        {
            if (!(playerCar.position.y <= 0.4f))
            {
                ((Capture_Image)GameObject.FindWithTag("SnapCam").GetComponent(typeof(Capture_Image))).captureImage = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
