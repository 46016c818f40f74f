/*
 * Pins a construction piece to height -1 on every call. It also moves the piece to x = -90 facing
 * 180°, or to x = 90 facing 0°, depending on its side of the road.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Construction_1 : MonoBehaviour
{
    public void FixedUpdate()

    {
        StartCoroutine(CheckPositioning());
    }

    public IEnumerator CheckPositioning()

    {
        // The height is set before the side test and with no check, so even a piece between x = -1
        // and 1 is dropped to y = -1.
        int newYPosition = -1;
        Vector3 myPosition = transform.position;
        myPosition.y = newYPosition;
        transform.position = myPosition;

        // Unlike the other placers, this one has no Approximately guard, so the rotation and
        // position are written again on every call.
        if (transform.position.x < -1)

        {
            int newXRotation = 180;
            Vector3 myRotation2 = transform.eulerAngles;
            myRotation2.y = newXRotation;
            transform.eulerAngles = myRotation2;

            int newXPosition = -90;
            Vector3 myPosition3 = transform.position;
            myPosition3.x = newXPosition;
            transform.position = myPosition3;

        }


        else if (transform.position.x > 1)
        {
            int newXRotation1 = 0;
            Vector3 myRotation2 = transform.eulerAngles;
            myRotation2.y = newXRotation1;
            transform.eulerAngles = myRotation2;

            int newXPosition = 90;
            Vector3 myPosition3 = transform.position;
            myPosition3.x = newXPosition;
            transform.position = myPosition3;
        }

        yield return new WaitForSeconds(0.5f);
    }
}
