/*
 * Switches this object's renderer with Unity's visibility callbacks for it.
 */
using System;
using UnityEngine;

[Serializable]
public class renderer_show_hide : MonoBehaviour
{
	public virtual void OnBecameVisible()
	{
		renderer.enabled = true;
	}

	public virtual void OnBecameInvisible()
	{
		renderer.enabled = false;
	}
}
