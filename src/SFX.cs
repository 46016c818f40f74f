/*
 * Sets overturned on each physics step in which the object has no CrashCheck component; nothing
 * clears it.
 */
using UnityEngine;

[System.Serializable]
public class SFX : MonoBehaviour
{
	private bool overturned;
	
	public virtual void FixedUpdate ()
	{
		if (!((CrashCheck)(gameObject).GetComponent(typeof(CrashCheck)))) {
			overturned = true;
		}
	}
}
