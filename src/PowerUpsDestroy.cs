using UnityEngine;

/// <summary>
/// Removes a placed power-up once it is more than 15 units behind the player, and frees its slot
/// in the spawner that placed it.
/// </summary>
[System.Serializable]
public class PowerUpsDestroy : MonoBehaviour
{
	public Transform targetObject;
	public Transform parentRespawn;
	
	public virtual void Update ()
	{
		// Same 15-unit margin as the barriers use to release pooled objects.
		if(transform.position.z < targetObject.position.z - 15)
		{
			PowerUps_Spawn powerUpsSpawn = (PowerUps_Spawn)parentRespawn.GetComponent(typeof(PowerUps_Spawn));
			powerUpsSpawn.spawnCount--;
			Destroy(gameObject);
		}
	}
	
	public virtual void Main ()
	{
	}
}
