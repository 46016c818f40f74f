/*
 * Colours this object's GUIText white and places it at fixed fractions of the screen once, when
 * Start runs. Its font size is scaled to the screen height.
 */
using System;
using UnityEngine;
[Serializable]
public class Cash_rival_Pos : MonoBehaviour
{
    private GUIText points_GUIText;
    private Color text_color;
    public Cash_rival_Pos()
    {
    }
    public virtual void Start()
    {
        this.points_GUIText = (GUIText) GameObject.FindWithTag("Points").GetComponent(typeof(GUIText));
        this.text_color = new Color(1, 1, 1, 1);
        // Dividing by 1.23 puts the text at about 81% of the width: 813 on a 1000-wide screen,
        // just right of the 800 used by Cash_bg_rival_Pos.
        var x = Screen.width / 1.23f;
        var y = Screen.height / 1.06f;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).material.color = this.text_color;
        // pixelOffset is a Vector2 struct, so each axis is set on a copy and assigned back. The
        // font size set last is Screen.height / 32 in integer division, which is 22 on a 720-high
        // screen.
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
