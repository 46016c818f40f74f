using UnityEngine;

[System.Serializable]
public class CreateRoads : MonoBehaviour {
	public Transform roadPos;
	public Transform roadTransform;
	private Transform[] roads = new Transform[5];
	private Vector3 carPos;
	public virtual void  Start (){
		for( int i = 0; i < 5; i++ ) {
			// Five pieces 180 apart cover z 0 to 720 from the start.
			float pos = 180 * i;
			Vector3 newPosition = new Vector3(  -17, -0.5f, pos );
			Transform roadPosTransform =  (Transform) Instantiate( roadPos, newPosition, Quaternion.identity ) ;
			roadPosTransform.gameObject.AddComponent(typeof(StructureToggle));
			roadPosTransform.gameObject.AddComponent(typeof(TrafficToggle));
			roads[i] = roadPosTransform;
		}
	}
	public virtual void  FixedUpdate (){
		carPos = GameObject.FindWithTag("PlayerCar").transform.position;

		for(int i = 0; i < roads.Length; i++) {
			// A piece more than 200 behind the car jumps the five 180-long pieces' length on, so
			// the row stays ahead of the player with its spacing kept.
			if (roads[i].position.z < carPos.z - 200){
				float newZ = roads[i].position.z + 180 * roads.Length;
				Vector3 currentTransform = roads[i].position;
				currentTransform.z = newZ;
				roads[i].position = currentTransform;
			}
		}
	}
	public virtual void  Main (){
		roads = new Transform[5];
	}
}
