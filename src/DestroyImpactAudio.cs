using UnityEngine;

[System.Serializable]
public class DestroyImpactAudio : MonoBehaviour {
	
	float counter = 0;
	
	// Update is called once per frame
	public void Update (){
		// The object lives about half a second, plus the frame in which the threshold is reached.
		if (counter >= 0.5f) { //If timer greater than or equal to var do
				Destroy(gameObject); //Destroy or remove object from test
			} else {
			counter += Time.deltaTime; //Increment timer
			} //end if
	}
}
