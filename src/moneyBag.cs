/*
 * A pickup that reacts when an object tagged PlayerCar enters its trigger. It then plays a coin
 * sound, adds one point to that car's Scoreboard and deactivates itself. The sound source sits on
 * a new child of the AudioPosition object, so it keeps playing after the bag is deactivated.
 */
using UnityEngine;

[System.Serializable]
public class moneyBag : MonoBehaviour {
	GameObject moneySound;
	AudioSource newAudioSource;
	public AudioClip moneyAudio;
	Vector3 pos;
	Vector3 carPos;
	int badgePoints;
	Scoreboard scoreScript;
	
	public virtual void Start (){
		pos = transform.localPosition;
				       
		Transform audioPosition = GameObject.FindWithTag("AudioPosition").transform;
		moneySound = new GameObject("Money_Audio");
		moneySound.transform.position = audioPosition.position;
		moneySound.transform.parent = audioPosition;
		newAudioSource = (AudioSource) moneySound.AddComponent(typeof(AudioSource));
		newAudioSource.playOnAwake = false;
		newAudioSource.clip  = moneyAudio;
		newAudioSource.volume = .5f;
		
						
	}
	
	public virtual void OnTriggerEnter(Collider collision) {
 			 
 		if(collision.gameObject.CompareTag("PlayerCar"))
 		{	
			
			newAudioSource.Play();		
			// Takes the Scoreboard from the first active object tagged PlayerCar, not from the
			// collider that entered.
			scoreScript  = (Scoreboard) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard));	
			scoreScript.points = scoreScript.points +1;
						
			// Deactivating stops further triggers, so each bag scores once until it is
			// reactivated.
			gameObject.active = false;
 			}
	
}
	
	public virtual void Main () {}
}
