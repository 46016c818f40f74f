/*
 * Spins 0.8 degrees per frame about local z, so speed follows frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class pedestalRotation : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(Vector3.forward * 0.8f);
    }

    public virtual void Main()
    {
    }
}
