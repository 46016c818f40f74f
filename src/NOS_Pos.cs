/*
 * Sets this object's GUITexture to a square once, when Start runs. Each side is a 7.5th of the
 * screen height, and the square sits 11 pixels up and a seventh of the screen width across.
 */
using System;
using UnityEngine;
[Serializable]
public class NOS_Pos : MonoBehaviour
{
    public NOS_Pos()
    {
    }
    public virtual void Start()
    {
        var fillHeight = Screen.height / 7.5f;
        // The width is also taken from Screen.height so the shape stays square: 96 by 96 on a
        // 720-high screen.
        var fillWidth = Screen.height / 7.5f;
        // Integer division gives 1000 / 7 = 142, the same x as the strip and fill.
        var x = Screen.width / 7;
        // 11 pixels up matches the vertical offset in GasPedal_Pos.
        var fillY = 11;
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
