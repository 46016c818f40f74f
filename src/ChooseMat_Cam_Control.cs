/*
 * Each frame places this camera at the fixed world point (center, height, distance), (20, 1, 21)
 * by default, and turns it to face targetTransform. The TransformPoint result is fully
 * overwritten, so only the facing depends on the target.
 */
using System;
using UnityEngine;

[Serializable]
public class ChooseMat_Cam_Control : MonoBehaviour
{
    public Transform targetTransform;
    public float height;
    public float distance;
    public float center;

    public ChooseMat_Cam_Control()
    {
        height = 1f;
        distance = 21f;
        center = 20f;
    }

    public virtual void Update()
    {
        Vector3 position = targetTransform.TransformPoint(Vector3.one);
        position.y = height;
        position.z = distance;
        position.x = center;
        transform.position = position;
        transform.LookAt(targetTransform);
    }

    public virtual void Main()
    {
    }
}
