/*
 * A money pickup scored by tag on trigger entry. Start creates a child audio object under the
 * object tagged AudioPosition, set not to play on awake, at half volume. OnTriggerEnter plays the
 * sound only for the player, updates the player's Scoreboard or the BadgePoints counter, and
 * switches the pickup off.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Money_Reg_2 : MonoBehaviour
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
        this.pos = this.transform.localPosition;
        Transform audioPosition = GameObject.FindWithTag("AudioPosition").transform;
        // Keeping the AudioSource off the pickup lets the clip finish after the pickup is switched
        // off.
        this.moneySound = new GameObject("Money_Audio");
        this.moneySound.transform.position = audioPosition.position;
        this.moneySound.transform.parent = audioPosition;
        this.newAudioSource = (AudioSource) this.moneySound.AddComponent(typeof(AudioSource));
        this.newAudioSource.playOnAwake = false;
        this.newAudioSource.clip = this.moneyAudio;
        this.newAudioSource.volume = (float) 0.5f;
    }
    public virtual void OnTriggerEnter(Collider collision)
    {
        // Tags are checked in the order PlayerCar, Traffic, RivalCar. Only the player raises both
        // cash and badge points, and only a rival raises cash_rival.
        if (((Component) collision).gameObject.CompareTag("PlayerCar"))
        {
            this.newAudioSource.Play();

            this.scoreScript = (Scoreboard) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)));
            this.scoreScript.cash = this.scoreScript.cash + 1;
            // Once inactive, the pickup gets no more trigger calls, so repeated contact cannot
            // count it twice.
            this.gameObject.active = false;
            ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints = ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints + 1;
        }
        else if (((Component) collision).gameObject.CompareTag("Traffic"))
        {
            this.badgePoints = ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints;
            // Traffic takes the pickup away without changing either score.
            this.gameObject.active = false;
        }
        else
            if (((Component) collision).gameObject.CompareTag("RivalCar"))
            {
                this.badgePoints = ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints;
                this.scoreScript = (Scoreboard) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)));
                this.scoreScript.cash_rival = this.scoreScript.cash_rival + 1;
                this.gameObject.active = false;
            }
    }

    public virtual void Main()
    {
    }
}
