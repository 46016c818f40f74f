/*
 * Draws a horizontally scrolling row of images, plus a button that loads the Dashboard scene. Each
 * OnGUI call recomputes sizes from the screen and adds any one-finger horizontal swipe to the
 * stored scroll offset. It then clamps that offset and places every image at a fixed stride from
 * it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class How2Play : MonoBehaviour
{
    public GUIStyle BGStyle;
    public GUIStyle homeButtonStyle;
    public Texture2D[] images;
    private float width;
    private float height;
    private float xPos;
    private float yPos;
    private float homeButton_width;
    private float homeButton_height;
    private float homeButton_xPos;
    private float homeButton_yPos;
    private Rect newRect;
    private Rect homeButtonRect;
    /// <summary>
    /// Holds the last horizontal touch movement in pixels. overall_xPos adds three times each such
    /// movement and keeps the total across frames as the row's scroll offset.
    /// </summary>
    private float touchDelta = 0;
    private float overall_xPos = 0;

    public virtual void OnGUI()
    {
        // Image size depends only on screen height. Screen.height / 2 is integer division, so a
        // 721-pixel-tall screen gives a width of 360.
        this.width = (float) (Screen.height / 2);
        this.height = (float) ((float) Screen.height / 1.65f);
        this.homeButton_width = (float) ((float) Screen.width / 6);
        this.homeButton_height = (float) ((float) Screen.height / 12);
        this.homeButton_xPos = (float) ((float) Screen.width - (this.homeButton_width + 10));
        this.homeButton_yPos = (float) ((float) Screen.height - this.homeButton_height * 1.3f);
        if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            touchDelta = Input.GetTouch(0).deltaPosition.x;
            overall_xPos += touchDelta * 3;
        }
        int imageIndex;
        for (imageIndex = 0; imageIndex < Extensions.get_length(this.images); imageIndex++)
        {
            this.yPos = (float) ((float) Screen.height / 5.2f);
            // The stride is width plus 15. On a 1280 by 720 screen with 5 images, the width is
            // 360, the stride 375 and the row 1875 long, so the offset stays between -595 and 1,
            // and image 2 starts at offset + 750.
            this.xPos = (float) Mathf.Clamp(overall_xPos, -Mathf.Abs((float) ((float) Screen.width - (this.width + 15) * Extensions.get_length(this.images))), 1f);
            overall_xPos = this.xPos;
            this.newRect = new Rect((float) (this.xPos + (this.width + 15) * imageIndex), this.yPos, this.width, this.height);
            this.BGStyle.normal.background = this.images[imageIndex];
            this.BGStyle.fontSize = (int) (this.height / 7);
            GUI.Label(this.newRect, "", this.BGStyle);
        }
        this.homeButtonRect = new Rect(this.homeButton_xPos, this.homeButton_yPos, this.homeButton_width, this.homeButton_height);
        this.homeButtonStyle.fontSize = (int) (this.homeButton_width / 6.5f);
        if ((bool) GUI.Button(this.homeButtonRect, "DASHBOARD", this.homeButtonStyle)) Application.LoadLevel("Dashboard");
    }

    public virtual void Main()
    {
    }
}
