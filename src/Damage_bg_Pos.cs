/*
 * Sets this object's GUITexture rectangle once, when Start runs. It sits 20 pixels in, is a sixth
 * of the screen wide and an eighteenth tall, and its vertical offset is stepped down from the top
 * of the screen by 5.1 field heights.
 */
using System;
using UnityEngine;
[Serializable]
public class Damage_bg_Pos : MonoBehaviour
{
    public Damage_bg_Pos()
    {
    }
    public virtual void Start()
    {
        // The width is truncated integer division, the same as the width used by
        // Cash_bg_rival_Pos.
        var yourScoreboardWidth = Screen.width / 6;
        var yourCashFieldHeight = Screen.height / 18;
        var x = 20;
        // On a 720-high screen the field height is 720 / 18 = 40, so y = 720 − 204 = 516.
        var y = Screen.height - yourCashFieldHeight * 5.1f;
        var inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.x = x;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.y = y;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.width = yourScoreboardWidth;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.height = yourCashFieldHeight;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
    }
    public virtual void Main()
    {
    }
}
