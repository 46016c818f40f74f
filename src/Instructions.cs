/*
 * Draws one box every GUI pass at depth -2. It spans the middle 60 percent of the screen width and
 * the band from 30 to 60 percent of its height; at 1280 by 720 that is 768 by 216 at (256, 216).
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Instructions : MonoBehaviour
{
    public GUIStyle guiStyle;

    public virtual void OnGUI()
    {
        GUI.depth = -2;
        float boxX = (float) ((float) Screen.width * 0.2f);
        float boxY = (float) ((float) Screen.height * 0.3f);
        float boxWidth = (float) ((float) Screen.width * 0.6f);
        float boxHeight = (float) ((float) Screen.height * 0.3f);
        GUI.Box(new Rect(boxX, boxY, boxWidth, boxHeight), "", this.guiStyle);
    }

    public virtual void Main()
    {
    }
}
