/*
 * Resets the em flag to false when the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class isPassed : MonoBehaviour
{
	[HideInInspector]
	public bool em;

	public virtual void Start()
	{
		em = false;
	}
}
