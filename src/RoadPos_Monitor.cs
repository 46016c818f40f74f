using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoadPos_Monitor : MonoBehaviour {
	private Vector3 roadPos;
	private Vector3 carPos;
	public virtual void  FixedUpdate (){
		// A coroutine starts every physics step, so the half-second wait does not throttle the
		// check.
		StartCoroutine(CheckPositioning());
	}
	public virtual IEnumerator  CheckPositioning (){
		roadPos = transform.position;
		carPos = GameObject.FindWithTag("PlayerCar").transform.position;

		if (roadPos.z < carPos.z - 200){
			// This steps by 640 from the piece's own position rather than from the car, as CreateRoads
			// steps its pieces by 900.
			float newZ = transform.position.z + 640;
			Vector3 currentTransform = transform.position;
			currentTransform.z = newZ;
			transform.position = currentTransform;
		}

		yield return new WaitForSeconds(0.5f);
	}
	public virtual void  Main (){}
}
