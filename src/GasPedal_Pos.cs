/*
 * Sets this object's GUITexture rectangle once, when Start runs. It is a ninth of the screen wide
 * and a sixth tall, sits 11 pixels up and is placed near the right edge.
 */
using System;
using UnityEngine;
[Serializable]
public class GasPedal_Pos : MonoBehaviour
{
    public GasPedal_Pos()
    {
    }
    public virtual void Start()
    {
        var fillWidth = Screen.width / 9;
        var fillHeight = Screen.height / 6;
        // On a 1000-wide screen the width is 111, so x = 1000 − 144.3 = 855.7. The right edge then
        // falls at 966.7, leaving about 33 pixels of margin.
        var x = Screen.width - fillWidth * 1.3f;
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
