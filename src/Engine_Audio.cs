/*
 * Creates one looping engine sound, tagged Engine_Audio, under the AudioPosition object when none
 * exists. On later steps, it sets that sound's pitch from the player car's speed.
 */
using UnityEngine;

public class Engine_Audio : MonoBehaviour 
{
	public AudioClip  engineAudioClip;
	
	private GameObject go;
	
	[HideInInspector] public AudioSource audioSource;
		
	void FixedUpdate()
	{
		if(!GameObject.FindWithTag("Engine_Audio"))
		{			
			go = new GameObject("Engine_Audio");
			go.tag = "Engine_Audio";
			Transform audioPos = GameObject.FindWithTag("AudioPosition").transform;
			go.transform.position = audioPos.position;
			go.transform.parent = audioPos;
			
			audioSource = go.AddComponent(typeof(AudioSource)) as AudioSource;
			audioSource.loop = true;
			audioSource.playOnAwake = true;
			audioSource.clip = engineAudioClip;
			audioSource.Play();
			
			audioSource.volume = PlayerPrefs.GetFloat("effects_volume");
		}
		else
		{		
			float currentVelocity = GameObject.FindWithTag("PlayerCar").rigidbody.velocity.magnitude;
			// Pitch is speed divided by 15, clamped to the range 1.1 to 1.5. A speed of 18 gives
			// 1.2, and 30 gives 2, which is held at 1.5.
			float pitch = currentVelocity / 15;

			float natural = (GameObject.FindWithTag("Engine_Audio").GetComponent(typeof(AudioSource)) as AudioSource).pitch;
			(GameObject.FindWithTag("Engine_Audio").GetComponent(typeof(AudioSource)) as AudioSource).pitch = Mathf.Clamp(pitch, 1.1f, 1.5f);
			
		}
	}
}
