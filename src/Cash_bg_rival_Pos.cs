/*
 * Sizes and places this object's GUITexture once, when Start runs. Its rectangle is set relative
 * to the screen: a sixth of the screen wide, an eighteenth tall, offset to about 80% across and
 * 89% up.
 */
using System;
using UnityEngine;
[Serializable]
public class Cash_bg_rival_Pos : MonoBehaviour
{
    public Cash_bg_rival_Pos()
    {
    }
    public virtual void Start()
    {
        // Screen.width and 6 are both ints, so the width is truncated. A 1000-pixel-wide screen
        // gives 166, not 166.67.
        var scoreboardWidth = Screen.width / 6;
        var yourCashFieldHeight = Screen.height / 18;
        // Dividing by 1.25f gives a float, so x keeps its fraction: 1000 / 1.25 = 800, and 720 /
        // 1.12 ≈ 642.9 for y.
        var x = Screen.width / 1.25f;
        var y = Screen.height / 1.12f;
        // pixelInset is a Rect struct, so each field is changed on a copy that must be assigned
        // back. Without the write-back the texture would not move.
        var inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.x = x;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.y = y;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.width = scoreboardWidth;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.height = yourCashFieldHeight;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
    }
    public virtual void Main()
    {
    }
}
