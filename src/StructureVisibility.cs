/*
 * Deactivates a pooled structure once it is more than 100 units behind the tagged player car,
 * returning it to the pool.
 */
using System;
using UnityEngine;

[System.Serializable]
public class StructureVisibility : MonoBehaviour
{
	private Transform playerCar;
	
	public virtual void FixedUpdate()
	{
		playerCar = GameObject.FindWithTag("PlayerCar").transform;
		if(transform.position.z >= playerCar.position.z -100)
			return;
		else
			gameObject.active = false;
	}
	
}
