/*
 * Sets up a thin strip's GUITexture once, when Start runs. It is 5 pixels high, sits a seventh of
 * the screen across and about a sixth up, and its width is copied from fill_amount.
 */
using System;
using UnityEngine;
[Serializable]
public class NOS_Fill_Pos : MonoBehaviour
{
    /// <summary>
    /// Hidden in the Inspector, so its value comes from code. If it is still zero when Start runs,
    /// the strip starts with zero width.
    /// </summary>
    [HideInInspector]
    public float fill_amount;
    [HideInInspector]
    public float texture_width;
    public NOS_Fill_Pos()
    {
    }
    public virtual void Start()
    {
        this.texture_width = this.fill_amount;
        var fillHeight = 5;
        var fillWidth = Screen.width / 7;
        // On a 720-high screen, 720 / 5.98 ≈ 120.4. That is just above the 120 used by
        // NOS_StripBG_Pos, so the 5-pixel strip sits inside that 6.5-pixel background.
        var y = Screen.height / 5.98f;
        // x reuses the integer width 1000 / 7 = 142, the same left offset that NOS_Pos and
        // NOS_StripBG_Pos use.
        var x = fillWidth;
        var inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.x = x;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.y = y;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.width = this.texture_width;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.height = fillHeight;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
    }
    public virtual void Main()
    {
    }
}
