using UnityEngine;

[System.Serializable]
public class DriverEyeLevel : MonoBehaviour {
	
	public void FixedUpdate(){
		if(GameObject.FindWithTag ("PlayerCar")){
		// This is the point one unit along each local axis of the car, moved 3 world units
		// forward.
		Vector3 dest_Pos = GameObject.FindWithTag ("PlayerCar").transform.TransformPoint(Vector3.one) + (Vector3.forward*3); //Create a temporary 3D cordinate point
		Vector3 eye_pos = dest_Pos; // Set this point to a 3D vector point
		// Eye height is fixed at 2 world units whatever the car's height.
		eye_pos.y = 2; 				//Fix eye height
		eye_pos.x = eye_pos.x -1;	// Make point slightly further away from X zero (away from car)
		transform.position = eye_pos; //Set transform position to point in 3D space
		}
	}
}
