/*
 * Marks a traffic car as crashed after a hard hit from something ahead of it. Once crashed, the
 * component disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Traffic_CrashCheck : MonoBehaviour
{
	[HideInInspector]
	public bool crashed;

	private float currentRigidbodyMass;

	public virtual void Start()
	{
		currentRigidbodyMass = rigidbody.mass;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Vector3 lhs;
		Vector3 lhs2;
		// Unity still sends collision messages to disabled scripts, so this check keeps the crash
		// state fixed once it is set.
		if (enabled && (bool)collision.rigidbody)
		{
			if (!(collision.relativeVelocity.magnitude <= 2.5f))
			{
				lhs = transform.TransformDirection(Vector3.forward);
				lhs2 = collision.transform.position - transform.position;
				// A negative dot means the other body is behind this car; such hits leave the car
				// drivable.
				if (!(Vector3.Dot(lhs, lhs2) >= 0f))
				{
					crashed = false;
					return;
				}
				crashed = true;
				((Behaviour)((Traffic_CrashCheck)gameObject.GetComponent(typeof(Traffic_CrashCheck)))).enabled = false;
			}
		}
	}
}
