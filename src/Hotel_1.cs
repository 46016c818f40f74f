/*
 * Moves the object to one of two fixed x positions based on which side of x = 0 it is on.
 * FixedUpdate starts CheckPositioning on every physics step, and the move runs before its first
 * yield. An object within one unit of the origin is left alone. A move also sets y to 0 and turns
 * the object to face that side.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Hotel_1 : MonoBehaviour
{
    public Hotel_1()
    {
    }

    public virtual void FixedUpdate()
    {
        // A new coroutine starts on each fixed step, and all the positioning work finishes inside
        // this call.
        this.StartCoroutine(this.CheckPositioning());
    }

    public virtual IEnumerator CheckPositioning()
    {
        bool flag = base.transform.position.x >= -1f;
        if (!flag)
        {
            // If x is already about -50, nothing is written. Example: x = -3 becomes y 0, yaw 180,
            // x -50.
            bool flag4 = Mathf.Approximately(base.transform.position.x, -50f);
            if (!flag4)
            {
                Vector3 position = base.transform.position;
                position.y = 0f;
                base.transform.position = position;
                Vector3 rotation = base.transform.eulerAngles;
                rotation.y = 180f;
                base.transform.eulerAngles = rotation;
                position = base.transform.position;
                position.x = -50f;
                base.transform.position = position;
            }
        }
        else
        {
            // Any x from -1 to 1 inclusive fails both checks, so the transform stays as it is.
            bool flag2 = base.transform.position.x <= 1f;
            if (!flag2)
            {
                bool flag3 = Mathf.Approximately(base.transform.position.x, 50f);
                if (!flag3)
                {
                    Vector3 position = base.transform.position;
                    position.y = 0f;
                    base.transform.position = position;
                    Vector3 rotation = base.transform.eulerAngles;
                    rotation.y = 0f;
                    base.transform.eulerAngles = rotation;
                    position = base.transform.position;
                    position.x = 50f;
                    base.transform.position = position;
                }
            }
        }
        yield return new WaitForSeconds(0.5f);
    }

    public virtual void Main()
    {
    }
}
