/*
 * Exposes a GUIStyle in the Inspector; its OnGUI draws nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Selected_Tick : MonoBehaviour
{
    public GUIStyle selectedGUIStyle;

    public virtual void OnGUI()
    {
    }

    public virtual void Main()
    {
    }
}
