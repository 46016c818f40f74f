/*
 * Hides shadowProjector when the car's up vector has a dot product with world up below 0.4.
 * Otherwise it shows it.
 */
using UnityEngine;
using System.Collections;

public class Rival_Projector_Toggle : MonoBehaviour {
	
	public GameObject shadowProjector;
	
	private Vector3 carDir;
	
	void FixedUpdate()
	{
		StartCoroutine(CheckPositioning());
	}
	
	/// <summary>
	/// The check runs as soon as the coroutine starts. The wait at the end delays nothing, so it
	/// repeats every physics step.
	/// </summary>
	IEnumerator CheckPositioning()
	{
		carDir = transform.TransformDirection(Vector3.up);			
		
		float dir = Vector3.Dot(carDir, Vector3.up);
		
		if(dir < 0.4f)
			shadowProjector.active = false;
		else
			shadowProjector.active = true;
		
		yield return new WaitForSeconds(0.5f);
	}
}
