/*
 * Each physics step, if any object is tagged "Player", reactivates this shadow object and makes it
 * a child of the player so it follows the car.
 */
using UnityEngine;

[System.Serializable]
public class ShadowProjector : MonoBehaviour {
	public void FixedUpdate ()
	{
		//get the player object
		if (GameObject.FindWithTag("Player"))
		{	
			//update shadow
			gameObject.active = true;		
			
			Quaternion myRotation = transform.rotation;
			Vector3 myLocal = GameObject.FindWithTag("Player").transform.InverseTransformPoint(Vector3.one) - Vector3.forward * 1.5f;		
			myLocal.y = 14;
			transform.parent = GameObject.FindWithTag("Player").transform;
			
		}
		
	}
}
