/*
 * Places a bus stop beside the road and shows its parts again once it is far enough ahead of the
 * player car. Each fixed step, CheckPositioning finds the object tagged "PlayerCar". If the stop
 * is more than 200 units ahead of it in z, it turns back on any child that is inactive. Then it
 * snaps the stop to one side of the road at height 0.9: left of x = -1 it goes to x = -7.7 with 0°
 * yaw, and right of x = 1 it goes to x = 8 with 180° yaw.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Bus_Stop_1 : MonoBehaviour
{
    private Vector3 carPosition;
    
    public void FixedUpdate()

    {
        StartCoroutine(CheckPositioning());
        
    }

    public IEnumerator CheckPositioning()

    {
        // FindWithTag runs on every call, so a car tagged "PlayerCar" must exist whenever this
        // runs. TransformPoint(Vector3.forward) is a point one unit ahead of the car in its own
        // frame.
        carPosition = GameObject.FindWithTag("PlayerCar").transform.TransformPoint(Vector3.forward);
        // For example, with that point at z = 100, a stop at z = 301 has its children reactivated
        // and a stop at z = 300 does not.
        if (transform.position.z > carPosition.z + 200)
        {
            foreach (Transform child in transform)

            {
                if (!child.gameObject.activeInHierarchy)
                {
                    child.gameObject.active = true;
                }
            }
        }
        
        if (transform.position.x < -1)

        {
            
            // Once the stop sits at -7.7, the whole snap is skipped, so its height and yaw are not
            // forced again.
            if (!Mathf.Approximately(transform.position.x, -7.7f))

            {
                float newYPosition = 0.9f;
                Vector3 myPosition = transform.position;
                myPosition.y = newYPosition;
                transform.position = myPosition;

                int newXRotation = 0;
                Vector3 myRotation2 = transform.eulerAngles;
                myRotation2.y = newXRotation;
                transform.eulerAngles = myRotation2;

                    float newXPosition = -7.7f;
                    Vector3 myPosition3 = transform.position;
                    myPosition3.x = newXPosition;
                    transform.position = myPosition3;
               
            }
        }


        else if (transform.position.x > 1)
        {
            if (!Mathf.Approximately(transform.position.x, 8))

            {
                float newYPosition1 = 0.9f;
                Vector3 myPosition2 = transform.position;
                myPosition2.y = newYPosition1;
                transform.position = myPosition2;

                // The yaw is the reverse of the left side's 0°, so the stops on the two sides face
                // opposite ways.
                int newXRotation1 = 180;
                Vector3 myRotation2 = transform.eulerAngles;
                myRotation2.y = newXRotation1;
                transform.eulerAngles = myRotation2;

                    int newXPosition = 8;
                    Vector3 myPosition3 = transform.position;
                    myPosition3.x = newXPosition;
                    transform.position = myPosition3;
                
            }
        }

        yield return new WaitForSeconds(0.3f);
    }
}
