/*
 * Destroys its own GameObject once it has existed as long as its AudioSource clip, counting frame
 * time in Update.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioDestroy : MonoBehaviour
{
    float counter = 0f;
    [HideInInspector]
    public float timeLimit = 0f;

    public virtual void Update()
    {
        timeLimit = audio.clip.length;
        if (!(counter >= timeLimit))
        {
            counter += Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
