/*
 * Places pooled structures at the left and right spawn children of this road segment. Each physics
 * step, while the segment is 300 to 400 units ahead of the player car, it picks a random pool
 * entry and a random side. If that side's point is active and the entry is free, the entry moves
 * there and the point turns off, so a side gets at most one structure per pass. After the segment
 * is 100 units behind the car, both points reopen.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class StructureToggle : MonoBehaviour
{
	private bool eligible = false;
	private Transform car;
	private string[] randomName = {"LeftStructureSpawn","RightStructureSpawn"};
	private Transform[] structuresPool;

	public virtual void FixedUpdate ()
	{
		if(GameObject.FindWithTag("PlayerCar"))
		{
			car = GameObject.FindWithTag("PlayerCar").transform;
			StructureSpawn s = GameObject.FindWithTag("Structures_Spawn").GetComponent<StructureSpawn>();
			// The pool is read from the object tagged Structures_Spawn each step, so that object
			// must exist whenever the player car does.
			structuresPool = s.structuresPool;
			if(transform.position.z > car.position.z + 300 && transform.position.z < car.position.z + 400)
			{
				int randomStructure = Random.Range(0,structuresPool.Length);
				int numberGenerator = Random.Range(0,2);
				if(transform.Find(randomName[numberGenerator]).gameObject.activeInHierarchy)
				{
					// TransformPoint(Vector3.one) is one unit along each of the spawn point's
					// local axes, in world space, then lowered by 3.
					Vector3 RandomSpawnHeight = transform.Find(randomName[numberGenerator]).TransformPoint(Vector3.one);
					RandomSpawnHeight.y -= 3;
					if(!structuresPool[randomStructure].gameObject.activeInHierarchy)
	            	{
						structuresPool[randomStructure].gameObject.active = true;
	                	structuresPool[randomStructure].position = RandomSpawnHeight;
						transform.Find(randomName[numberGenerator]).gameObject.active = false;	
					}
				}
			}
			
			if(transform.position.z < car.position.z -100)
				for(int i=0;i<randomName.Length;i++)
				{
					if(!transform.Find(randomName[i]).gameObject.activeInHierarchy)
						transform.Find(randomName[i]).gameObject.active = true;
				}
		}

		
	}
}
