/*
 * Shows a picture of the chosen car below the top bar, in the strip to the left of the play
 * button. The car index is read once from the saved ActiveCar preference at Start. Each OnGUI pass
 * reads the layout sizes that TopBar and Play_btn publish.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class Cars_images : MonoBehaviour
{
    public Texture2D[] images;
    public GUIStyle imageDefaultStyle;
    public Transform topBar_trans;
    public Transform playBtn_trans;
    private int activeCar_num;

    public virtual void Start()
    {
        this.activeCar_num = UnityEngine.PlayerPrefs.GetInt("ActiveCar");
    }

    public virtual void OnGUI()
    {
        TopBar topBar = (TopBar) ((UnityEngine.Component) this.topBar_trans).gameObject.GetComponent(typeof(TopBar));
        Play_btn playBtn = (Play_btn) ((UnityEngine.Component) this.playBtn_trans).gameObject.GetComponent(typeof(Play_btn));
        float xPos = 0;
        float yPos = topBar.titleBar_height;
        // The width is the screen width minus the play button's width. On a 1280-wide screen that
        // button is 365.7 wide, which leaves 914.3.
        float changeCar_width = UnityEngine.Screen.width - playBtn.playBtn_size.x;
        float changeCar_height = (playBtn.playBtn_size.y);
        Rect newRect = new Rect(xPos, yPos, changeCar_width, changeCar_height);
        // The saved index picks the texture, so it must lie within images.
        this.imageDefaultStyle.normal.background = this.images[this.activeCar_num];
        UnityEngine.GUI.Label(newRect, string.Empty, this.imageDefaultStyle);
    }
}
