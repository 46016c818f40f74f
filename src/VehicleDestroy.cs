/*
 * Deactivates this vehicle, without destroying it, once its z falls more than 90 units behind the
 * Player's local point (1,1,1).
 */
using UnityEngine;

[System.Serializable]
public class VehicleDestroy : MonoBehaviour {

	public virtual void FixedUpdate (){
		
		Vector3 playerPos = GameObject.FindWithTag("Player").transform.TransformPoint(Vector3.one);
			if (transform.position.z < playerPos.z-90 )
				{
					gameObject.active = false;
				}
	
	}
	public virtual void Main () {}
}
