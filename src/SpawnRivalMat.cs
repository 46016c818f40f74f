/*
 * Creates one inactive rival car at Start and reuses it. Once this object has moved more than 250
 * units forward and no active object is tagged RivalCar, it places the rival 200 units ahead at a
 * random x and activates it. Deactivating the rival makes it eligible to respawn.
 */
using UnityEngine;

[System.Serializable]
public class SpawnRivalMat : MonoBehaviour {

public GameObject rivalMat;

private float currentPos;
private float distanceTravelled;
private GameObject rivalMatPrefab;
private Quaternion defaultRotation;
private Vector3 pos1;
private Vector3 pos2;

	public virtual void Start ()  { 
		// Distance is measured from the point one local unit ahead of the start position.
		currentPos = transform.TransformPoint(Vector3.forward).z;
		rivalMatPrefab = (GameObject) Instantiate (rivalMat, transform.position, Quaternion.identity);
		rivalMatPrefab.active = false;
		defaultRotation = rivalMatPrefab.transform.rotation;
	}
	
	public virtual void FixedUpdate ()  {
	distanceTravelled = transform.TransformPoint(Vector3.forward).z - currentPos;
		
	if(distanceTravelled >250 && !GameObject.FindWithTag("RivalCar"))
		{
		pos1 = transform.position;
		// Both bounds are ints, so the upper bound is excluded and x is a whole number from -5 to
		// 4.
		float xPos = Random.Range(-5,5);
		
		Vector3 newPos = new Vector3(xPos,.5f,pos1.z+200);
		
			if(!rivalMatPrefab.gameObject.activeInHierarchy) 
			{
					rivalMatPrefab.transform.position = newPos;
					
					rivalMatPrefab.transform.rotation = defaultRotation;
					rivalMatPrefab.active = true;
					rivalMatPrefab.tag = ("RivalCar");
			}
		}
	}
	public virtual void Main () {}
}
