/*
 * Colours this object's GUIText light grey once, when Start runs. It places the text 30 pixels in
 * and about 91% of the screen height up, with a font a thirty-second of the screen height, the
 * same as Distance_Pos.
 */
using System;
using UnityEngine;
[Serializable]
public class Distance_text_Pos : MonoBehaviour
{
    private GUITexture scoreboardBG_GUITexture;
    private Color text_color;
    public Distance_text_Pos()
    {
    }
    public virtual void Start()
    {
        // Start requires an object tagged Distance_BG that has a GUITexture. Without one,
        // GetComponent is called on null.
        this.scoreboardBG_GUITexture = (GUITexture) GameObject.FindWithTag("Distance_BG").GetComponent(typeof(GUITexture));
        // 0.8 grey makes this text dimmer than the white text that Distance_Pos draws at the same
        // position.
        this.text_color = new Color(0.8f, 0.8f, 0.8f, 1);
        var x = 30;
        var y = Screen.height / 1.103f;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).material.color = this.text_color;
        var offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        offset.x = x;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        offset.y = y;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).fontSize = Screen.height / 32;
    }
    public virtual void Main()
    {
    }
}
