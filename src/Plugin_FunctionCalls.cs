/*
 * A component whose Update is empty, so it does nothing each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class Plugin_FunctionCalls : MonoBehaviour
{
    public virtual void Update()
    {
    }
}
