/*
 * Draws the large PLAY button at the right edge under the top bar, with an arrow label inside it,
 * and loads the Nairobi scene when pressed. Each OnGUI pass stores its position and size in public
 * fields, which Cars_images, Cash_tab and ChangeCar_btn read for their own layout.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class Play_btn : MonoBehaviour
{
    public GUIStyle playBtnStyle;
    public GUIStyle playBtnArrowStyle;
    public Transform topBar;
    [UnityEngine.HideInInspector]
    public Vector2 playBtn_pos;
    [UnityEngine.HideInInspector]
    public Vector2 playBtn_size;
    private Rect newRect;

    public virtual void OnGUI()
    {
        TopBar topBar_GUI = (TopBar) ((UnityEngine.Component) this.topBar).gameObject.GetComponent(typeof(TopBar));
        float yPos = topBar_GUI.titleBar_height;
        int playBtn_length = this.playBtnStyle.name.Length;
        // The button is 1/3.5 of the screen wide and 1/1.8 of it tall, which is 342.9 × 422.2 at
        // 1200 × 760.
        this.playBtn_size = new Vector2(((UnityEngine.Screen.width) / 3.5f), ((UnityEngine.Screen.height) / 1.8f));
        this.playBtn_pos = new Vector2((UnityEngine.Screen.width) - this.playBtn_size.x, yPos);
        Vector2 newBtn2_size = new Vector2(playBtn_size.x / 8.5f, playBtn_size.x / 8.5f);
        // The square arrow is 1/8.5 of the button width on each side, centred vertically and
        // starting about 71% across (1/1.4).
        float newBtn2_yPos = playBtn_pos.y + (this.playBtn_size.y / 2 - newBtn2_size.y / 2);
        float newBtn2_xPos = playBtn_pos.x + this.playBtn_size.x / 1.4f;
        Rect newRect = new Rect(playBtn_pos.x, this.playBtn_pos.y, this.playBtn_size.x, this.playBtn_size.y);
        Rect newRect1 = new Rect(newBtn2_xPos, newBtn2_yPos, newBtn2_size.x, newBtn2_size.y);
        // At that width the font size comes out at 62.
        float fontSize = this.playBtn_size.x / (5.5f);
        this.playBtnStyle.fontSize = (int) fontSize;
        if (UnityEngine.GUI.Button(newRect, "PLAY", this.playBtnStyle)) {
            UnityEngine.Application.LoadLevel("Nairobi");
        }
        UnityEngine.GUI.Label(newRect1, string.Empty, this.playBtnArrowStyle);
    }
}
