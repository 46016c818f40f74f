/*
 * StartGame turns on the MainCameraControl component on this object; Start and Main are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class gameStart : MonoBehaviour
{
    public void Start()
    {
    }

    public void StartGame()
    {
        ((MainCameraControl)gameObject.GetComponent(typeof(MainCameraControl))).enabled = true;
    }

    public virtual void Main()
    {
    }
}
