/*
 * Hides the shadow projector while the object is tilted far from upright, comparing its up axis
 * with world up on every physics step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Projector_active_Toggle : MonoBehaviour {
	public GameObject shadowProjector;
	private Vector3 carDir;
	public virtual void  FixedUpdate (){
		StartCoroutine(CheckPositioning());
	}
	public virtual IEnumerator  CheckPositioning (){
		carDir = transform.TransformDirection(Vector3.up);
		float dir = Vector3.Dot(carDir, Vector3.up);

		// The dot product of two unit vectors is the cosine of the angle between them, so below
		// 0.4 means tilted more than about 66 degrees.
		if (dir < 0.4f) {
			shadowProjector.active = false;
		} else{
			shadowProjector.active = true;
		}

		yield return new WaitForSeconds(0.5f);
	}
	public virtual void  Main (){}
}
