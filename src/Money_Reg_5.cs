/*
 * Pickup with the same setup and trigger rules as the other money pickup. Its sound object is
 * parented to AudioPosition, and a touch by PlayerCar, Traffic or RivalCar each deactivates it.
 * Only the player touch plays audio and raises both the cash and badge totals. A rival touch
 * raises cash_rival instead.
 */
using System;
using UnityEngine;

[Serializable]
public class Money_Reg_5 : MonoBehaviour
{
	private GameObject moneySound;

	private AudioSource newAudioSource;

	public AudioClip moneyAudio;

	private Vector3 pos;

	private Vector3 carPos;

	private int badgePoints;

	private Scoreboard scoreScript;

	public virtual void Start()
	{
		pos = transform.localPosition;
		Transform audioParent = GameObject.FindWithTag("AudioPosition").transform;
		moneySound = new GameObject("Money_Audio");
		moneySound.transform.position = audioParent.position;
		moneySound.transform.parent = audioParent;
		// The source is added to the detached sound object, so it keeps playing after this pickup
		// is switched off.
		newAudioSource = (AudioSource)moneySound.AddComponent(typeof(AudioSource));
		newAudioSource.playOnAwake = false;
		newAudioSource.clip = moneyAudio;
		newAudioSource.volume = 0.5f;
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.CompareTag("PlayerCar")) {
			newAudioSource.Play();
			// The score lives on whichever object carries the PlayerCar tag, looked up again at
			// each collection.
			scoreScript = (Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard));
			scoreScript.cash = scoreScript.cash + 1;
			gameObject.active = false;
			((BadgePoints)GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints))).badgePoints = ((BadgePoints)GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints))).badgePoints + 1;
		} else if (collision.gameObject.CompareTag("Traffic")) {
			badgePoints = ((BadgePoints)GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints))).badgePoints;

			gameObject.active = false;
		} else if (collision.gameObject.CompareTag("RivalCar")) {
			badgePoints = ((BadgePoints)GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints))).badgePoints;
			scoreScript = (Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard));
			scoreScript.cash_rival = scoreScript.cash_rival + 1;
			gameObject.active = false;
		}
	}
}
