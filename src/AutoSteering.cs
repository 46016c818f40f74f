/*
 * Computes a steering value each physics step and reports whether a tagged stage is in range. The
 * value is the stage's sideways offset when the stage lies between 0.5 and 100 units ahead along
 * z. Otherwise it is a scaled offset toward the player car.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AutoSteering : MonoBehaviour
{
	private float maxDistance = 100f;

	private float minDistance = 0.5f;

	public float steeringAngle;

	public bool stageVisible;

	public float distance;

	private Transform playerCar;

	private Vector3 obj;

	public virtual void FixedUpdate()
	{
		// The coroutine does all its work before its 0.5 s wait, so the body runs fully on every
		// physics step.
		StartCoroutine(CheckPositioning());
	}

	public virtual IEnumerator CheckPositioning()
	{
		playerCar = GameObject.FindWithTag("PlayerCar").transform;
		float num = playerCar.position.x - transform.position.x;
		// Scaled offset toward the player, e.g. a 50-unit x gap gives 0.6.
		float steerDist = num * 0.012f;
		if ((bool)GameObject.FindWithTag("Stage"))
		{
			obj = GameObject.FindWithTag("Stage").transform.position;
			float z = Mathf.Clamp(obj.z - transform.position.z, 0f, maxDistance);
			distance = CheckDistance(GameObject.FindWithTag("Stage"), transform);
			// Both limits are exclusive, and a stage behind this object gives a negative distance
			// and falls back to following the player.
			if (!(distance <= minDistance) && !(distance >= maxDistance))
			{
				float num2 = obj.x - transform.position.x;
				steeringAngle = num2;
				stageVisible = true;
			}
			else
			{
				steeringAngle = steerDist;
				stageVisible = false;
			}
		}
		else
		{
			steeringAngle = steerDist;
			stageVisible = false;
		}
		yield return new WaitForSeconds(0.5f);
	}

	public virtual float CheckDistance(GameObject G, Transform T)
	{
		// Signed z gap only; sideways offset is ignored.
		return G.transform.position.z - T.position.z;
	}
}
