/*
 * Fills the whole screen with one GUI box that shows loadingText in GUI_Style, and redraws it at
 * the current screen size on every OnGUI pass.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class BG : MonoBehaviour
{
    public GUIStyle GUI_Style;
    [UnityEngine.HideInInspector]
    public string loadingText = string.Empty;

    public virtual void OnGUI()
    {
        // A higher depth draws further back, so depth 10 keeps this box under Other_Elements,
        // which draws at depth 0.
        UnityEngine.GUI.depth = 10;
        float guiWidth = (UnityEngine.Screen.width);
        float guiHeight = (UnityEngine.Screen.height);
        UnityEngine.GUI.Box(new Rect(0, 0, guiWidth, guiHeight), this.loadingText, this.GUI_Style);
    }
}
