/*
 * Snaps an office block to one roadside. Each physics step starts a coroutine: a block left of x
 * -1 gets y 0, yaw 180 and x -53, and a block right of x 1 gets y 0, yaw 0 and x 53. The checks
 * run before the coroutine's only yield, so they take effect in the same step; nothing follows the
 * wait.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class officeBlock_1 : MonoBehaviour
{
	public virtual void FixedUpdate ()
	{
		StartCoroutine( CheckPositioning() );
	}
	
	public virtual IEnumerator CheckPositioning()
	{
		// Blocks with x from -1 to 1 match neither branch and keep their place, and blocks already
		// at the target x are skipped.
		if(transform.position.x < -1)
		{
			if(!Mathf.Approximately(transform.position.x, -53))
			{
				Vector3 position = transform.position;
				position.y = 0;
				transform.position = position;
				Vector3 rotation = transform.eulerAngles;
				rotation.y = 180;
				transform.eulerAngles = rotation;
				position = transform.position;
				position.x = -53;
				transform.position = position;
			}
		}
		else if(transform.position.x > 1)
		{
			if(!Mathf.Approximately(transform.position.x, 53))
			{
				Vector3 position = transform.position;
				position.y = 0;
				transform.position = position;
				Vector3 rotation = transform.eulerAngles;
				rotation.y = 0;
				transform.eulerAngles = rotation;
				position = transform.position;
				position.x = 53;
				transform.position = position;
			}
		}
		yield return new WaitForSeconds(0.5F);
	}

}
