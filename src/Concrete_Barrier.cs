/*
 * Each physics step holds the barrier at height -0.95 and deactivates it once it is more than 15
 * units behind the tagged player car.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Concrete_Barrier : MonoBehaviour
{
	private Transform playerCar;
	
	public virtual void FixedUpdate()
	{
		Vector3 position = transform.position;
		position.y = -0.95F;
		transform.position = position;
		playerCar = GameObject.FindWithTag("PlayerCar").transform;
		if(transform.position.z >= playerCar.position.z -15)
			return;
		else
			gameObject.active = false;
	}
	
}
