/*
 * Each physics step holds the barrier at height -0.95 and its moneyBag child at height 1.5. It
 * deactivates the barrier once it falls more than 15 units behind the tagged player car.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CashBarrier : MonoBehaviour
{
	private Transform playerCar;
	
	public virtual void FixedUpdate()
	{
		Vector3 position = transform.position;
		position.y = -0.95F;
		transform.position = position;
		Vector3 moneyBagPosition = gameObject.transform.Find("moneyBag").transform.position;
		moneyBagPosition.y = 1.5F;
		gameObject.transform.Find("moneyBag").transform.position = moneyBagPosition;
		playerCar = GameObject.FindWithTag("PlayerCar").transform;
		// Example: with the car at z 100, the barrier stays active down to z 85 and is deactivated
		// below that.
		if(transform.position.z >= playerCar.position.z -15)
			return;
		else
			gameObject.active = false;
	}
	
}
