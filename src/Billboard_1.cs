/*
 * Places a billboard by which side of x = 0 it is on: left of -1 it faces 180° at x = -10, and
 * right of 1 it faces 0° at x = 11. The height is not changed.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Billboard_1 : MonoBehaviour
{
    public void FixedUpdate()

    {
        // A new coroutine starts every fixed step; the snapping runs at once, before the trailing
        // wait.
        StartCoroutine(CheckPositioning());
    }

    public IEnumerator CheckPositioning()

    {
        if (transform.position.x < -1)

        {
            if (!Mathf.Approximately(transform.position.x, -10))

            {

                int newXRotation = 180;
                Vector3 myRotation2 = transform.eulerAngles;
                myRotation2.y = newXRotation;
                transform.eulerAngles = myRotation2;

                int newXPosition = -10;
                Vector3 myPosition3 = transform.position;
                myPosition3.x = newXPosition;
                transform.position = myPosition3;

            }
        }


        else if (transform.position.x > 1)
        {
            // The right-hand rest point is 11, not 10, so x = 3 ends at 11 while x = -3 ends at
            // -10.
            if (!Mathf.Approximately(transform.position.x, 11))

            {

                int newXRotation1 = 0;
                Vector3 myRotation2 = transform.eulerAngles;
                myRotation2.y = newXRotation1;
                transform.eulerAngles = myRotation2;

                int newXPosition = 11;
                Vector3 myPosition3 = transform.position;
                myPosition3.x = newXPosition;
                transform.position = myPosition3;

            }
        }

        yield return new WaitForSeconds(0.5f);
    }
}
