/*
 * Serializable data tying a wheel graphic to its collider, with drive and steer flags.
 */
using System;
using UnityEngine;

[Serializable]
public class Wheel
{
    public Transform wheelGraphic;
    public WheelCollider collider;
    public bool driveWheel;
    public bool steerWheel;
}
