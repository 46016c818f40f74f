/*
 * Draws the CHANGE VEHICLE button at the left edge just below the play button, with an arrow label
 * near its right end. Pressing it loads the Choose_Mat scene. Position and size are recomputed on
 * every OnGUI pass and kept in public fields, which Menu_tabs reads to place its row of buttons
 * below this one.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class ChangeCar_btn : MonoBehaviour
{
    public GUIStyle changeCar_BGStyle;
    public GUIStyle playBtnArrowStyle;
    public Transform playBtn_trans;
    [UnityEngine.HideInInspector]
    public float changeCar_width;
    [UnityEngine.HideInInspector]
    public float changeCar_height;
    [UnityEngine.HideInInspector]
    public float changeCar_yPos;
    private Rect newRect;

    public virtual void OnGUI()
    {
        Play_btn playBtn = (Play_btn) ((UnityEngine.Component) this.playBtn_trans).gameObject.GetComponent(typeof(Play_btn));
        float xPos = 0;
        this.changeCar_yPos = playBtn.playBtn_pos.y + playBtn.playBtn_size.y;
        this.changeCar_width = (UnityEngine.Screen.width / 3);
        this.changeCar_height = (UnityEngine.Screen.height / 9.5f);
        // The arrow is 1/12.5 of the button's width and half its height. It starts at about 86% of
        // the width (1/1.16) and a 3.8th of the height down.
        Vector2 changeCarArrow_size = new Vector2(this.changeCar_width / 12.5f, this.changeCar_height / 2);
        float changeCarArrow_yPos = this.changeCar_yPos + this.changeCar_height / 3.8f;
        float changeCarArrow_xPos = xPos + this.changeCar_width / 1.16f;
        Rect newRect1 = new Rect(changeCarArrow_xPos, changeCarArrow_yPos, changeCarArrow_size.x, changeCarArrow_size.y);
        Rect newRect = new Rect(xPos, this.changeCar_yPos, this.changeCar_width, this.changeCar_height);
        // The font follows the width: a 1200-wide screen gives a 400-wide button and font size 40.
        this.changeCar_BGStyle.fontSize = ((int) (this.changeCar_width / 10));
        if (UnityEngine.GUI.Button(newRect, "CHANGE VEHICLE", this.changeCar_BGStyle)) {
            UnityEngine.Application.LoadLevel("Choose_Mat");
        }
        UnityEngine.GUI.Label(newRect1, string.Empty, this.playBtnArrowStyle);
    }
}
