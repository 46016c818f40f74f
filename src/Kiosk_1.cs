/*
 * Moves the object to x = -12 or x = 12 based on which side of the origin it is on. FixedUpdate
 * starts CheckPositioning on every physics step, and the move happens before its first yield. Each
 * move sets y to -0.5 and turns the object to face that side. Objects with x from -1 to 1 are not
 * moved.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Kiosk_1 : MonoBehaviour
{
    public Kiosk_1()
    {
    }

    public virtual void FixedUpdate()
    {
        // The coroutine does its work as soon as it starts, during this fixed step.
        this.StartCoroutine(this.CheckPositioning());
    }

    public virtual IEnumerator CheckPositioning()
    {
        bool flag = base.transform.position.x >= -1f;
        if (!flag)
        {
            // If x is already about -12, nothing is written. Example: x = -4 becomes y -0.5, yaw
            // 180, x -12.
            bool flag4 = Mathf.Approximately(base.transform.position.x, -12f);
            if (!flag4)
            {
                Vector3 position = base.transform.position;
                position.y = -0.5f;
                base.transform.position = position;
                Vector3 rotation = base.transform.eulerAngles;
                rotation.y = 180f;
                base.transform.eulerAngles = rotation;
                position = base.transform.position;
                position.x = -12f;
                base.transform.position = position;
            }
        }
        else
        {
            bool flag2 = base.transform.position.x <= 1f;
            if (!flag2)
            {
                // Example: x = 2 is above 1 and not near 12, so it becomes y -0.5, yaw 0, x 12.
                bool flag3 = Mathf.Approximately(base.transform.position.x, 12f);
                if (!flag3)
                {
                    Vector3 position = base.transform.position;
                    position.y = -0.5f;
                    base.transform.position = position;
                    Vector3 rotation = base.transform.eulerAngles;
                    rotation.y = 0f;
                    base.transform.eulerAngles = rotation;
                    position = base.transform.position;
                    position.x = 12f;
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
