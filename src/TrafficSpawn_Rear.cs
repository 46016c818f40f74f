/*
 * Builds the rear traffic pool with one inactive instance per prefab. Each gets isPassed and
 * Traffic_CrashCheck and a lighter rigidbody, and its starting rotation is pushed to rotationArray
 * at the matching index.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TrafficSpawn_Rear : MonoBehaviour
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
			instantiation.gameObject.AddComponent<isPassed>();
			instantiation.gameObject.AddComponent<Traffic_CrashCheck>();	
			vehicleRotation = instantiation.rotation;
			// Example: a mass of 1800 becomes 1000.
			instantiation.rigidbody.mass /= 1.8F;
			rotationArray.Push(vehicleRotation);
			instantiation.gameObject.active = false; 
			trafficPool[i] = instantiation;
		}
	}
	
	/// <summary>
	/// Sizes trafficPool to traffic; Start fills it by index and needs this first.
	/// </summary>
	public virtual void Main ()
	{
		trafficPool = new Transform[traffic.Length];
	}
}
