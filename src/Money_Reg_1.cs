/*
 * A money pickup that reacts to whatever passes through its trigger. Start builds a separate audio
 * object parented to the object tagged AudioPosition. OnTriggerEnter then scores according to the
 * tag of the entering collider and deactivates the pickup.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Money_Reg_1 : MonoBehaviour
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
        // The sound lives on its own object rather than on the pickup, so it can keep playing
        // after the pickup is deactivated.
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
        // The player's car adds one to its Scoreboard cash and one to the BadgePoints counter.
        // Traffic only removes the pickup, and a rival car adds one to cash_rival. Colliders with
        // any other tag change nothing.
        if (((Component) collision).gameObject.CompareTag("PlayerCar"))
        {
            this.newAudioSource.Play();
            this.scoreScript = (Scoreboard) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)));
            this.scoreScript.cash = this.scoreScript.cash + 1;
            // Deactivating the pickup stops further trigger calls, so each pickup is counted only
            // once.
            this.gameObject.active = false;
            ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints = ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints + 1;
        }
        else
            if (((Component) collision).gameObject.CompareTag("Traffic"))
            {
                this.badgePoints = ((BadgePoints) ((Component) GameObject.FindWithTag("badgePoints").GetComponent(typeof(BadgePoints)))).badgePoints;
                this.gameObject.active = false;
            }
            else if (((Component) collision).gameObject.CompareTag("RivalCar"))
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
