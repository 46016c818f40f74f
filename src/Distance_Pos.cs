/*
 * Colours this object's GUIText white once, when Start runs. It fixes the text 30 pixels in and
 * about 91% of the screen height up, with a font size of a thirty-second of the screen height.
 */
using System;
using UnityEngine;
[Serializable]
public class Distance_Pos : MonoBehaviour
{
    private GUIText points_GUIText;
    private Color text_color;
    public Distance_Pos()
    {
    }
    public virtual void Start()
    {
        this.points_GUIText = (GUIText) GameObject.FindWithTag("Points").GetComponent(typeof(GUIText));
        this.text_color = new Color(1, 1, 1, 1);
        var x = 30;
        // On a 720-high screen, 720 / 1.103 ≈ 652.8. Distance_text_Pos uses the same x and y, so
        // both texts share one anchor.
        var y = Screen.height / 1.103f;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).material.color = this.text_color;
        var offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        offset.x = x;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        // The font size assigned below is 720 / 32 = 22 in integer division.
        offset.y = y;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).fontSize = Screen.height / 32;
    }
    public virtual void Main()
    {
    }
}
