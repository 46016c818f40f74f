/*
 * Places pooled front traffic at three child spawn points of a road segment. Start caches the
 * front spawner and the player car. Each physics step, while the segment is 250 to 350 units ahead
 * of the car, it tries one random pool entry at one random spawn point, up to two placements per
 * pass. Once the segment falls 100 units behind the car, the counter resets and all three points
 * reopen.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TrafficToggle : MonoBehaviour
{
	private bool eligible = false;
	private bool eligible2 = false;
	private Transform car;
	private string[] randomName = {"LeftTrafficSpawn","RightTrafficSpawn","CenterTrafficSpawn"};
	private Transform[] trafficPool;
	private Transform[] trafficPool2;
	private Vector3 newSpawnPos;
	private Vector3 newSpawnPos2;
	private TrafficSpawn_Front trafficSpawn;
	private float spawnCounter;
	
	public virtual void Start ()
	{
		trafficSpawn = GameObject.FindWithTag("Traffic_Spawn_Front").GetComponent<TrafficSpawn_Front>();
		car = GameObject.FindWithTag("PlayerCar").transform;
	}
	
	public virtual void FixedUpdate ()
	{
		if(GameObject.FindWithTag("PlayerCar"))
		{
			// The pool is reread from TrafficSpawn_Front each step; it holds the instances that
			// component's Start created.
			trafficPool = trafficSpawn.trafficPool;
			if(transform.position.z > car.position.z + 250 && transform.position.z < car.position.z + 350)
			{	
				int spawnInstance = Random.Range(0,trafficPool.Length);
				int randomNumber = Random.Range(0,3);
				if(transform.Find(randomName[randomNumber]).gameObject.activeInHierarchy)
				{
					// TransformPoint(Vector3.one) is one unit along each of the spawn point's
					// local axes, in world space.
					newSpawnPos = transform.Find(randomName[randomNumber]).TransformPoint(Vector3.one);
					// spawnCounter caps placements at two per pass, so at most two of the three
					// lanes get traffic; if the entry is already in use, this step places nothing.
					if(!trafficPool[spawnInstance].gameObject.activeInHierarchy && spawnCounter < 2)
					{
						// rotationArray holds each instance's starting rotation at the same index,
						// so any spin from a previous run is undone.
						Quaternion rotation = (Quaternion)trafficSpawn.rotationArray[spawnInstance];
						isPassed isP = trafficPool[spawnInstance].gameObject.GetComponent<isPassed>();
						isP.em = false;
						trafficPool[spawnInstance].rotation = rotation;
						trafficPool[spawnInstance].gameObject.active = true;
						if(trafficPool[spawnInstance].gameObject.CompareTag("Concrete_Barrier"))
						{
							Vector3 barrierPosition = trafficPool[spawnInstance].position;
							barrierPosition.z = trafficPool[spawnInstance].position.z - 200;
							trafficPool[spawnInstance].position = barrierPosition;
						}
						if(trafficPool[spawnInstance].gameObject.CompareTag("CashBarrier"))
						{
							Vector3 barrierPosition = trafficPool[spawnInstance].position;
							barrierPosition.z = trafficPool[spawnInstance].position.z - 200;
							trafficPool[spawnInstance].position = barrierPosition;
							trafficPool[spawnInstance].Find("moneyBag").gameObject.active = true;
						}
						trafficPool[spawnInstance].position = newSpawnPos;
						spawnCounter +=1;
						// The point stays off, so its lane is not used again until the segment is
						// behind the car.
						transform.Find(randomName[randomNumber]).gameObject.active = false;	
					}
				}
			}
			
			// Past 100 units behind the car the segment can be used again: the count returns to
			// zero and each closed lane reopens.
			if(transform.position.z < car.position.z -100)
			{
				spawnCounter = 0;
				for(int i=0;i<randomName.Length;i++)
				{
					if(!transform.Find(randomName[i]).gameObject.activeInHierarchy)
						transform.Find(randomName[i]).gameObject.active = true;
				}

			}
		}
	}
}
