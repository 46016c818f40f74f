/*
 * Attaches this object to the PlayerCar-tagged object at Start, so it moves with the car.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerAudioPositioning : MonoBehaviour
{
	private Transform targetTransform;

	private Vector3 targetOffset;

	public virtual void Start()
	{
		transform.parent = GameObject.FindWithTag("PlayerCar").transform;
	}
}
