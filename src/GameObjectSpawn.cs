/*
 * Keeps one pooled copy of a prefab and now and then places it 250 units ahead of the object
 * tagged Player, at a random x. Start creates the copy inactive. Update waits about six seconds,
 * then rolls two random numbers while nothing carries gameTag. On a match it reactivates the copy
 * and attaches VehicleDestroy and a PointSystem set up from this component's font, material and
 * audio.
 */
using UnityEngine;

[System.Serializable]
public class GameObjectSpawn : MonoBehaviour
{
	public Transform spawnObject;
	public int maxRandom = 10;
	public int frequency = 3;
	public Font pointTextFont;
	public Material pointFontMaterial;
	public AudioClip pointAudio;
	public string gameTag;
	private float gameDuration;
	private float count;
	private Transform spawnPrefab;
	private Quaternion defaultRotation;
	
	public virtual void Start ()
	{
		// This single instance is reused for every spawn; its starting rotation is kept so each
		// respawn resets any spin left from the last run.
		spawnPrefab = (Transform)Instantiate(spawnObject, transform.position, Quaternion.identity);
		spawnPrefab.active = false;
		defaultRotation = spawnPrefab.rotation;
	}
	
	public virtual void Update ()
	{
		// count grows by 0.5 per second, so an attempt comes after about 6 seconds; both outcomes
		// reset it, while an existing gameTag object holds the check off.
		if(count < 3)
			count += 0.5F*Time.deltaTime;
		else{
			string checkExist = gameTag;
			if(!GameObject.FindWithTag(checkExist)){
				int randomNumber = Random.Range(0,maxRandom);
				int spawnChance = Random.Range(0,frequency);
				// The roll passes only when the two integers match. With maxRandom 10 and
				// frequency 3, randomNumber is 0 to 9 and spawnChance 0 to 2, so 3 of 30 pairs
				// match, a 1 in 10 chance.
				if(Mathf.Approximately(spawnChance,randomNumber) && GameObject.FindWithTag("Player")){
					Vector3 playerCarPosition = GameObject.FindWithTag("Player").transform.position;
					// Integer Random.Range excludes its upper bound, so X runs from -7 to 6.
					int X = Random.Range(-7,7);
					Vector3 newSpawnPosition = new Vector3(X,0.5F,playerCarPosition.z+250);
					if(!spawnPrefab.gameObject.activeInHierarchy)
					{
						spawnPrefab.position = newSpawnPosition;
						spawnPrefab.rotation = defaultRotation;
						spawnPrefab.gameObject.active = true;
						spawnPrefab.gameObject.tag = gameTag;
						spawnPrefab.gameObject.AddComponent<VehicleDestroy>();
					}
					PointSystem pointSystem = spawnPrefab.gameObject.AddComponent<PointSystem>();
					pointSystem.pointTextFont = pointTextFont;
					pointSystem.pointAudio = pointAudio;
					pointSystem.pointFontMaterial = pointFontMaterial;
					count = 0;
				}
				else
					count = 0;
			}
		}
	}
	
}
