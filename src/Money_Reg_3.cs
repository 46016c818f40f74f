/*
 * A money pickup whose score depends on who reaches it first. Start parents a new AudioSource
 * object, at half volume and not playing on awake, to the object tagged AudioPosition.
 * OnTriggerEnter compares the entering collider's tag, updates the Scoreboard on the player car or
 * the BadgePoints counter, and deactivates the pickup.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Money_Reg_3 : MonoBehaviour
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
        // The sound is kept on a separate object, so deactivating the pickup does not cut it off.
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
        // The player gets one cash and one badge point, and a rival gets one cash_rival. Traffic
        // scores nothing but still removes the pickup. Any other tag is ignored.
        if (((Component) collision).gameObject.CompareTag("PlayerCar"))
        {
            this.newAudioSource.Play();
            this.scoreScript = (Scoreboard) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)));
            this.scoreScript.cash = this.scoreScript.cash + 1;
            // After this the pickup receives no trigger calls, so it is counted once.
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
