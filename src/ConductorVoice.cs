/*
 * Plays one random voice clip when a rigidbody strikes this object at a relative speed above 5.
 * The clip plays from a new object placed under the object tagged AudioPosition. That object is
 * tagged ConductorVoice so no second voice starts while it exists, and it gets an AudioDestroy
 * component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class ConductorVoice : MonoBehaviour
{
    public AudioClip[] voiceOver;
    private Transform targetSoundParent;

    public virtual void Start()
    {
        this.targetSoundParent = GameObject.FindWithTag("AudioPosition").transform;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.rigidbody)
        {
            // Because of the tag check, a new voice can start only after the previous Voice Object
            // is gone.
            if (!(collision.relativeVelocity.magnitude <= 5) && !GameObject.FindWithTag("ConductorVoice")) {
            // Range with integers leaves out the top value, so the index runs from 0 to length
            // minus 1.
            AudioClip targetVoice = (AudioClip) this.voiceOver[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length((System.Array) this.voiceOver))];
            GameObject newAudio = new GameObject("Voice Object");
            newAudio.tag = "ConductorVoice";
            newAudio.transform.position = this.targetSoundParent.TransformPoint(Vector3.one);
            newAudio.transform.parent = this.targetSoundParent;
            AudioSource audioP = (AudioSource) newAudio.AddComponent(typeof(AudioSource));
            audioP.loop = false;
            audioP.playOnAwake = false;
            audioP.clip = targetVoice;
            audioP.Play();
            // The volume is set after Play, but it still applies to the clip that is already
            // playing on this source.
            audioP.volume = 0.6f;
            newAudio.AddComponent(typeof(AudioDestroy));
        }
        }
    }
}
