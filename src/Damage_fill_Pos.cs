/*
 * Drives a bar from the car's damage. Start positions the fill texture, and every Update reads
 * damage from the Scoreboard on the PlayerCar-tagged object and scales the fill width to it. Once
 * the width passes a threshold near full, Update adds a CrashGUI to the car and copies GUI styles
 * into it from the car's CrashCheck. It then disables CrashCheck and Acceleration. An existing
 * CrashGUI makes later frames skip that setup.
 */
using System;
using UnityEngine;
[Serializable]
public class Damage_fill_Pos : MonoBehaviour
{
    /// <summary>
    /// Current fill width in pixels, recomputed every Update from damage.
    /// </summary>
    private float texture_width;
    /// <summary>
    /// True only while the fill width is at or past the threshold in Update.
    /// </summary>
    private bool damaged;
    private CrashGUI crashScreen;
    public Damage_fill_Pos()
    {
    }
    public virtual void Start()
    {
        this.damaged = false;
        // Start uses the full width, so the bar shows full until the first Update rescales it.
        this.texture_width = Screen.width / 6.16f;
        var fillHeight = Screen.height / 21;
        var fillX = 21.5f;
        var fillY = Screen.height / 1.375f;
        var inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.x = fillX;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.y = fillY;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.width = this.texture_width;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.height = fillHeight;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
    }
    public virtual void Update()
    {
        float damage = ((Scoreboard) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).damage;
        // Each damage point adds 0.013 pixels, capped at the full bar width. On a 1000-wide screen
        // the cap is about 162.3, reached at about 12,488 damage.
        this.texture_width = Mathf.Clamp(damage * 0.013f, 0, Screen.width / 6.16f);
        var inset = ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset;
        inset.width = this.texture_width;
        ((GUITexture) this.gameObject.GetComponent(typeof(GUITexture))).pixelInset = inset;
        // The threshold of width / 6.2 (about 161.3 on a 1000-wide screen) is slightly below the
        // cap. This lets the clamped maximum always pass it.
        if (this.texture_width < (Screen.width / 6.2f))
        {
            this.damaged = false;
            return;
        }
        this.damaged = true;
        Debug.Log("damaged");
        // While a CrashGUI is already on the car, the crash setup below is skipped. That keeps it
        // from being added again every frame.
        if ((CrashGUI) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(CrashGUI)))
        {
            return;
        }
        this.crashScreen = (CrashGUI) GameObject.FindWithTag("PlayerCar").AddComponent(typeof(CrashGUI));
        // damaged is always true when this line is reached.
        this.crashScreen.carDamaged = this.damaged;
        var checkDamage = (CrashCheck) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(CrashCheck));
        // The styles are read from CrashCheck before that component is disabled below.
        this.crashScreen.defaultStyle = checkDamage.crashDefaultGUIStyle;
        this.crashScreen.buttonStyle = checkDamage.crashButtonGUIStyle;
        this.crashScreen.crashCashGUIStyle = checkDamage.crashCashGUIStyle;
        this.crashScreen.shengAlertStyle = checkDamage.shengAlertStyle;
        // After the styles are copied, the car's CrashCheck and Acceleration components are
        // disabled. A disabled MonoBehaviour no longer receives Update calls.
        this.crashScreen.englishAlertStyle = checkDamage.englishAlertStyle;
        ((CrashCheck) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(CrashCheck))).enabled = false;
        ((Acceleration) GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Acceleration))).enabled = false;
    }
    public virtual void Main()
    {
    }
}
