/*
 * Re-applies black colour, a position about 43% across and 71% up, and a font size of a twelfth of
 * the screen height to this object's GUIText on every FixedUpdate. The values match Paused_Pos
 * exactly, so the two texts overlap.
 */
using System;
using UnityEngine;
[Serializable]
public class Paused_text_Pos : MonoBehaviour
{
    public Paused_text_Pos()
    {
    }
    public virtual void FixedUpdate()
    {
        // On a 1000 x 720 screen this gives x ≈ 434.8, and the next line gives y ≈ 514.3.
        var x = Screen.width / 2.3f;
        var y = Screen.height / 1.4f;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).material.color = Color.black;
        var offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        offset.x = x;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        // The font size assigned below uses integer division, 720 / 12 = 60.
        offset.y = y;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).fontSize = Screen.height / 12;
    }
    public virtual void Main()
    {
    }
}
