/*
 * Switches this object off once an object tagged PlayerCar collides with it.
 */
using UnityEngine;

[System.Serializable]
public class Experience_Block : MonoBehaviour {
	
	public void  OnCollisionEnter ( Collision collision  ){
		if(collision.gameObject.CompareTag("PlayerCar")){
		gameObject.active = false;
		}
	}
}
