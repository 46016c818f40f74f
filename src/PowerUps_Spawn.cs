/*
 * Places power-ups ahead of the player on the road tiles under mainRoad. On each frame while a
 * "Player"-tagged object exists, every tile more than 260 behind the player rolls a number from 0
 * to 9 and sets the shared match flag when the roll equals a stored number. A tile more than 200
 * ahead then consumes that flag to spawn one random prefab at one of its three named spawn points.
 * The flag can be set by one tile and used by a later tile, or carried over into a later frame.
 * Each clone gets a PowerUpsDestroy that points back to the player and to this spawner.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PowerUps_Spawn : MonoBehaviour
{
	public Transform mainRoad;
	public Transform targetObject;
	public Transform[] spawnObject;
	public int spawnFrequency;
	
	private Transform[] spawnPosition;
	private int frequencyCount;
	private Array randomNumbers;
	private int randomNum;
	private bool match;
	private Array obstacleArray;
	private int obstacleCount;

	[HideInInspector]
	public int spawnCount;
	
	public PowerUps_Spawn ()
	{
		// This is how many numbers are stored to match against, so with the default of 3, each
		// roll has about a 3 in 10 chance to match, or less when numbers repeat.
		spawnFrequency = 3;
		randomNumbers = new Array();
		obstacleArray = new Array();
	}
	
	public virtual void Main ()
	{
		spawnPosition = new Transform[3];
	}
	
	public virtual void Update ()
	{
		if (GameObject.FindWithTag("Player")) {
            foreach (Transform tile in mainRoad) {
                var _tilePos = tile.TransformPoint(Vector3.forward);
                var _targetPos = GameObject.FindWithTag("Player").transform.TransformPoint(Vector3.forward);
                
                var _spawnPositions = new Array(new object [] {"RightSpawn", "CenterSpawn", "LeftSpawn"});
                
                if (!(_tilePos.z >= (_targetPos.z - 260))) {
                    // The integer Range leaves out the top value, so the roll is 0–9.
                    randomNum = Random.Range(0, 10);
                    for (var i = 0; (i < randomNumbers.length); i++) {
                        if (Mathf.Approximately(randomNum, System.Convert.ToSingle(randomNumbers[i]))) {
                            match = true;
                        }
                    }
                }
                // Nothing here lowers spawnCount, so this object spawns at most five power-ups.
                if ((!(_tilePos.z <= (_targetPos.z + 200)) && (match && spawnCount < 5))) {
                    match = false;
                    var _spawnCount = Random.Range(0, spawnObject.Length);
                    var _positionCount = Random.Range(0, 3);
                    // Each tile needs children named exactly RightSpawn, CenterSpawn and
                    // LeftSpawn. Range(0, 3) picks one of the three.
                    Vector3 _temp = tile.Find((string)_spawnPositions[_positionCount]).transform.TransformPoint(Vector3.one);
                    var cloneTile = (Transform)Instantiate(spawnObject[_spawnCount], _temp, Quaternion.identity);
                    var destroyComponent = (PowerUpsDestroy)cloneTile.gameObject.AddComponent(typeof(PowerUpsDestroy));
                    
                    destroyComponent.targetObject = GameObject.FindWithTag("Player").transform;
                    destroyComponent.parentRespawn = transform;
                    
                    spawnCount++;
                }
            }
			// The list fills up to spawnFrequency once, after the first pass over the tiles, so
			// the first frame can never match.
			while (frequencyCount < spawnFrequency) {
				var _ran = Random.Range(0, 10);
				randomNumbers.Push(_ran);
				frequencyCount++;
			}
        }
	}
}
