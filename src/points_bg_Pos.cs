/*
 * Sets this object's GUITexture inset once at Start, one field at a time because pixelInset is a
 * struct copy. The inset is a sixth of the screen width wide and an eighteenth of its height tall,
 * with x at 20 and y at screen height minus 1.5 inset heights. At 1280 by 720 that is 213 by 40 at
 * y 660.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class points_bg_Pos : MonoBehaviour
{
    public virtual void Start()
    {
        float bgWidth = (float) (Screen.width / 6);
        float bgHeight = (float) (Screen.height / 18);
        float bgXPos = (float) 20;
        float bgYPos = (float) ((float) Screen.height - bgHeight * 1.5f);
        GUITexture bgTexture = (GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)));

        Rect inset = bgTexture.pixelInset;
        inset.x = bgXPos;
        bgTexture.pixelInset = inset;

        inset = bgTexture.pixelInset;
        inset.y = bgYPos;
        bgTexture.pixelInset = inset;

        inset = bgTexture.pixelInset;
        inset.width = bgWidth;
        bgTexture.pixelInset = inset;

        inset = bgTexture.pixelInset;
        inset.height = bgHeight;
        bgTexture.pixelInset = inset;
    }

    public virtual void Main()
    {
    }
}
