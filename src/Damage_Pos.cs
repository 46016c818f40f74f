/*
 * Colours this object's GUIText white once, when Start runs. It fixes the text 30 pixels in and
 * about 78% of the screen height up, with a font size of a thirty-seventh of the screen height.
 */
using System;
using UnityEngine;
[Serializable]
public class Damage_Pos : MonoBehaviour
{
    private GUIText points_GUIText;
    private Color text_color;
    public Damage_Pos()
    {
    }
    public virtual void Start()
    {
        this.text_color = new Color(1, 1, 1, 1);
        var x = 30;
        // On a 720-high screen, 720 / 1.29 ≈ 558.1.
        var y = Screen.height / 1.29f;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).material.color = this.text_color;
        var offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        offset.x = x;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        // The font size assigned below uses integer division: 720 / 37 gives 19.
        offset = ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset;
        offset.y = y;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).pixelOffset = offset;
        ((GUIText) this.gameObject.GetComponent(typeof(GUIText))).fontSize = Screen.height / 37;
    }
    public virtual void Main()
    {
    }
}
