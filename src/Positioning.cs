/*
 * Start spawns the first cars prefab at targetObject's local point (1, 1, 1), moved 0.5 along
 * world z, as a child of this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Positioning : MonoBehaviour
{
    public Transform targetObject;
    public Transform[] cars;

    public virtual void Start()
    {
        Vector3 position = targetObject.TransformPoint(Vector3.one);
        position.z = position.z + 0.5f;
        Transform car = (Transform)Instantiate(cars[0], position, Quaternion.identity);
        car.parent = transform;
    }

    public virtual void Main()
    {
    }
}
