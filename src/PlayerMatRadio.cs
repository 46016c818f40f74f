/*
 * Plays radio tracks one after another. Each physics step checks for an object tagged
 * RivalMatRadio, and when none exists it creates one under AudioPosition. That object plays a
 * random clip at the saved soundtrack volume, and its AudioDestroy is given the clip's length.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerMatRadio : MonoBehaviour
{
	public AudioClip[] radioAudioClip;

	[HideInInspector]
	public AudioSource radioAudioSource;

	private Transform targetSoundParent;

	public virtual void Start()
	{
		targetSoundParent = GameObject.FindWithTag("AudioPosition").transform;
	}

	public virtual void FixedUpdate()
	{
		if (!(bool)GameObject.FindWithTag("RivalMatRadio")) {
			// The integer Range excludes its maximum, so any index from 0 to length-1 can be
			// picked.
			AudioClip audioClip = radioAudioClip[UnityEngine.Random.Range(0, Extensions.get_length(radioAudioClip))];
			GameObject gameObject = new GameObject("Radio");
			// Tagging at once lets the next FixedUpdate see the radio and skip making a second
			// one.
			gameObject.tag = "RivalMatRadio";
			gameObject.transform.position = targetSoundParent.position;
			gameObject.transform.parent = targetSoundParent;
			radioAudioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			radioAudioSource.loop = false;
			radioAudioSource.playOnAwake = false;
			radioAudioSource.clip = audioClip;
			// GetFloat returns 0 when the key was never saved, which gives silent playback.
			float num = PlayerPrefs.GetFloat("soundTrack_volume");
			radioAudioSource.volume = num;
			radioAudioSource.Play();
			AudioDestroy audioDestroy = (AudioDestroy)gameObject.AddComponent(typeof(AudioDestroy));
			audioDestroy.timeLimit = audioClip.length;
		}
	}
}
