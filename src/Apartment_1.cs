/*
 * Keeps a roadside building on one side of the road. Each physics step starts CheckPositioning,
 * which reads the current x. An object left of x = -1 is moved to y 0 and x = -50 and turned to
 * 180° yaw. One right of x = 1 is moved to y 0 and x = 50 and turned to 0° yaw. Objects between -1
 * and 1 are left where they are.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Apartment_1 : MonoBehaviour
{
    public void FixedUpdate()

    {
        // A new coroutine starts on every fixed step; each one moves the object at once, and the
        // half-second wait at its end only delays that coroutine's own finish.
        StartCoroutine(CheckPositioning());
    }

    public IEnumerator CheckPositioning()

    {
        if (transform.position.x < -1)

        {
            // Approximately skips the rewrite once the object already sits at -50, so a placed
            // object is not touched again; x = -12 is moved, x = -50.0 is not.
            if (!Mathf.Approximately(transform.position.x, -50))

            {
                int newYPosition = 0;
                Vector3 myPosition = transform.position;
                myPosition.y = newYPosition;
                transform.position = myPosition;
                int newXPosition = -50;
                Vector3 myPosition1 = transform.position;
            myPosition1.x = newXPosition;
                transform.position = myPosition1;
                int newXRotation = 180;
                Vector3 myRotation = transform.eulerAngles;
            myRotation.y = newXRotation;
                transform.eulerAngles = myRotation;

            }
        }


        else if (transform.position.x > 1 )
        {
            if (!Mathf.Approximately(transform.position.x, 50))

            {
                int newYPosition1 = 0;
                Vector3 myPosition2 = transform.position;
            myPosition2.y = newYPosition1;
                transform.position = myPosition2;

                int newXRotation1 = 0;
                Vector3 myRotation2 = transform.eulerAngles;
            myRotation2.y = newXRotation1;
                transform.eulerAngles = myRotation2;

                int newXPosition = 50;
                Vector3 myPosition3 = transform.position;
            myPosition3.x = newXPosition;
                transform.position = myPosition3;

            }
        }

        yield return new WaitForSeconds(0.5f);
    }
}
