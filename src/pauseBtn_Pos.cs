/*
 * Places the pause button's GUITexture relative to the gas pedal and turns a tap on it into a
 * paused game. Start sizes the button from the screen and reads the pedal's inset once. Update
 * reapplies that layout while the button is showing and pauses on a new touch inside it. It then
 * sets the Pause component, the paused text and the button to match isGamePaused.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pauseBtn_Pos : MonoBehaviour
{
    private Rect pauseBtn_rect;
    private float texture_width;
    private float texture_height;
    private float texture_xPos;
    private float texture_yPos;
    [HideInInspector]
    public bool isGamePaused;
    private Transform dashboard_btn;
    private Transform resume_btn;
    private Transform paused_txt;
    [HideInInspector]
    public float currentTimeScale;

    public virtual void Start()
    {
        this.currentTimeScale = Time.timeScale;
        ((GUIText) ((Component) GameObject.FindWithTag("Paused_text").GetComponent(typeof(GUIText)))).enabled = false;
        this.texture_width = (float) (Screen.height / 9);
        this.texture_height = (float) (Screen.height / 12);
        // On a 1280 by 720 screen the button is 80 by 60, and its left edge is at 1280 - 120 =
        // 1160.
        this.texture_xPos = (float) ((float) Screen.width - this.texture_width * 1.5);

        GUITexture gasPedalTexture = (GUITexture) ((Component) GameObject.FindWithTag("Gas_Pedal").GetComponent(typeof(GUITexture)));
        // The button sits 2.5 button heights above the gas pedal's inset y as read at this moment:
        // 150 pixels on a 720-pixel-tall screen.
        this.texture_yPos = (float) gasPedalTexture.pixelInset.y + this.texture_height * 2.5f;
    }

    public virtual void Update()
    {
        bool enabledState = true;
        // pixelInset is a struct property, so each field is changed on a copy that is then
        // assigned back. These writes are skipped while the button is hidden.
        if (((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)))).enabled == enabledState)
        {
            GUITexture buttonTexture = ((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture))));
            Rect pixelInset = buttonTexture.pixelInset;
            pixelInset.x = this.texture_xPos;
            buttonTexture.pixelInset = pixelInset;
        }
        if (((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)))).enabled == enabledState)
        {
            GUITexture buttonTexture = ((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture))));
            Rect pixelInset2 = buttonTexture.pixelInset;
            pixelInset2.y = this.texture_yPos;
            buttonTexture.pixelInset = pixelInset2;
        }
        if (((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)))).enabled == enabledState)
        {
            GUITexture buttonTexture = ((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture))));
            Rect pixelInset3 = buttonTexture.pixelInset;
            pixelInset3.width = this.texture_width;
            buttonTexture.pixelInset = pixelInset3;
        }
        if (((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)))).enabled == enabledState)
        {
            GUITexture buttonTexture = ((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture))));
            Rect pixelInset4 = buttonTexture.pixelInset;
            pixelInset4.height = this.texture_height;
            buttonTexture.pixelInset = pixelInset4;
        }
        this.pauseBtn_rect = new Rect(this.texture_xPos, this.texture_yPos, this.texture_width, this.texture_height);
        // Only a touch that begins inside the button while the game is unpaused counts; moving or
        // resting fingers do not retrigger it. The hit rect reuses the inset numbers.
        if (Input.touchCount > 0 && this.pauseBtn_rect.Contains(Input.GetTouch(0).position)) if (Input.GetTouch(0).phase == TouchPhase.Began && !(bool)this.isGamePaused)
        {
            this.isGamePaused = true;
            Time.timeScale = 0;
        }
        // This is applied every frame from the flag alone. While paused, the Pause component and
        // the text are on and the button is hidden; once the flag is false again, the next Update
        // reverses all three.
        if ((bool)this.isGamePaused)
        {
            ((Pause) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Pause)))).enabled = true;
            ((GUIText) ((Component) GameObject.FindWithTag("Paused_text").GetComponent(typeof(GUIText)))).enabled = true;
            ((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)))).enabled = false;
        }
        else
        {
            ((Pause) ((Component) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Pause)))).enabled = false;
            ((GUIText) ((Component) GameObject.FindWithTag("Paused_text").GetComponent(typeof(GUIText)))).enabled = false;
            ((GUITexture) ((Component) this.gameObject.GetComponent(typeof(GUITexture)))).enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
