/*
 * Builds the front traffic pool with one inactive instance per prefab in traffic. Each gets
 * isPassed plus a behaviour chosen by the prefab's tag: Concrete_Barrier, CashBarrier, or
 * Traffic_CrashCheck for anything else. Each instance's starting rotation is pushed to
 * rotationArray at the same index as in trafficPool, which TrafficToggle reads to reset rotation
 * on respawn.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TrafficSpawn_Front : MonoBehaviour
{
	public Transform[] traffic;
	[HideInInspector]
	public Transform[] trafficPool;
	public UnityScript.Lang.Array rotationArray = new UnityScript.Lang.Array();
	[HideInInspector]
	public Quaternion vehicleRotation;

	public virtual void Start ()
	{
		for(int i = 0; i < traffic.Length;i++)
		{ 
			Transform instantiation = (Transform)Instantiate(traffic[i], transform.position, Quaternion.identity);
			if(traffic[i].gameObject.CompareTag("Concrete_Barrier"))
			{
				instantiation.gameObject.AddComponent<isPassed>();
				instantiation.gameObject.AddComponent<Concrete_Barrier>();
			}
			else if(traffic[i].gameObject.CompareTag("CashBarrier"))
			{
				instantiation.gameObject.AddComponent<isPassed>();
				instantiation.gameObject.AddComponent<CashBarrier>();
				
			}
			else
			{
				instantiation.gameObject.AddComponent<isPassed>();
				instantiation.gameObject.AddComponent<Traffic_CrashCheck>();
			}	
			vehicleRotation = instantiation.rotation;
			rotationArray.Push(vehicleRotation);
			instantiation.gameObject.active = false; // Deactivate the pooled instance.
			trafficPool[i] = instantiation;
		}
	}
	
	/// <summary>
	/// Start stores instances into trafficPool by index, so this allocation must run first.
	/// </summary>
	public virtual void Main ()
	{
		trafficPool = new Transform[traffic.Length];
	}
}
