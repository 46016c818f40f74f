/*
 * Each physics step keeps this object 790 units along world z ahead of targetTransform's local
 * forward point, leaving x and y unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class Bckground_image : MonoBehaviour
{
    public Transform targetTransform;

    public virtual void FixedUpdate()
    {
        float z = targetTransform.TransformPoint(Vector3.forward).z + 790f;
        Vector3 position = transform.position;
        position.z = z;
        transform.position = position;
    }

    public virtual void Main()
    {
    }
}
