/*
 * Sets this object's GUITexture rectangle once, when Start runs. It is 6.5 pixels high and as wide
 * as the square from NOS_Pos, a 7.5th of the screen height. It sits a seventh of the screen across
 * and a sixth of the screen height up.
 */
using System;
using UnityEngine;
[Serializable]
public class NOS_StripBG_Pos : MonoBehaviour
{
    public NOS_StripBG_Pos()
    {
    }
    public virtual void Start()
    {
        var fillWidth = Screen.height / 7.5f;
        var fillHeight = 6.5f;
        var x = Screen.width / 7;
        // Integer division gives 720 / 6 = 120. The fill from NOS_Fill_Pos, at about 120.4 and 5
        // pixels high, ends at 125.4, inside this strip's 126.5.
        var fillY = Screen.height / 6;
        var inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.x = x;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.y = fillY;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.width = fillWidth;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.height = fillHeight;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
    }
    public virtual void Main()
    {
    }
}
