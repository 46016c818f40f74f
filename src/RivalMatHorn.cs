/*
 * Honks from a random clip after more than 2 seconds with no Horn-tagged object in the scene. It
 * resets the timer after each honk, and AudioDestroy gets the clip's length. Because the tag
 * lookup covers the whole scene, at most one horn plays at a time across all rivals.
 */
using UnityEngine;

public class RivalMatHorn : MonoBehaviour {
	
	public AudioClip[] honkSounds;
	
	private float counter;
	
	private AudioClip honkAudioClip;
	private GameObject honk;
	private AudioSource honkAudioSource;
		
	void FixedUpdate()
	{
		if(!GameObject.FindWithTag("Horn"))
		{
			if(counter > 2)
			{
				honk = new GameObject("Horn");
				honkAudioClip = honkSounds[Random.Range(0, honkSounds.Length)];
				
				honk.tag = "Horn";
				honk.transform.position = transform.position;
				honk.transform.parent = transform;
				honkAudioSource = honk.AddComponent(typeof(AudioSource)) as AudioSource;
				honkAudioSource.loop = false;
				honkAudioSource.playOnAwake = false;
				honkAudioSource.clip = honkAudioClip;
				honkAudioSource.volume = 1;
				honkAudioSource.Play();
				
				AudioDestroy aDestroy = honk.AddComponent(typeof(AudioDestroy)) as AudioDestroy;
				aDestroy.timeLimit = honkAudioClip.length;
				
				counter = 0;
			}
			else
				counter += Time.deltaTime;
		}
	}
}
