/*
 * At Start, plays the coinSpin_1 animation and stops coinOutro_1 on the same object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class CoinRotate_1 : MonoBehaviour
{
    public virtual void Start()
    {
        this.animation.Play("coinSpin_1");
        this.animation.Stop("coinOutro_1");
    }
}
