/*
 * Shows the car's shadow projector only while the car is fairly upright, with the check run on
 * every physics step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Traffic_Projector_Toggle : MonoBehaviour
{
	public GameObject shadowProjector;

	private Vector3 carDir;

	public virtual void FixedUpdate()
	{
		StartCoroutine(CheckPositioning());
	}

	public virtual IEnumerator CheckPositioning()
	{
		carDir = transform.TransformDirection(Vector3.up);
		float num = Vector3.Dot(carDir, Vector3.up);
		// A dot below 0.4 means the car is tilted more than about 66 degrees from upright.
		if (!(num >= 0.4f))
		{
			shadowProjector.active = false;
		}
		else
		{
			shadowProjector.active = true;
		}
		yield return new WaitForSeconds(0.5f);
	}
}
