/*
 * Shows a full-screen loading picture while a level loads, and quits the application on Escape.
 * Start fixes one random picture for the component's lifetime, Update copies the engine's loading
 * flag into loadingScreen, and OnGUI draws only while that flag is set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LoadingScreen : MonoBehaviour
{
    public GUIStyle BG_Style;
    public Texture2D[] loadingIMGs;
    private bool loadingScreen;
    private int randomIMG;

    public virtual void Start()
    {
        // Integer Range excludes its upper bound, so the index runs from 0 to count minus one.
        this.randomIMG = UnityEngine.Random.Range(0, Extensions.get_length(this.loadingIMGs));
    }

    public virtual void Update()
    {
        if ((bool) Application.isLoadingLevel) this.loadingScreen = true;
        else this.loadingScreen = false;
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
    }

    public virtual void OnGUI()
    {
        if ((bool) this.loadingScreen)
        {
            GUI.depth = -20;
            // Integer division: a 720-pixel-tall screen gives a font size of 32.
            this.BG_Style.fontSize = (int) (Screen.height / 22);
            this.BG_Style.normal.background = this.loadingIMGs[this.randomIMG];
            GUI.Box(new Rect((float) 0, (float) 0, (float) Screen.width, (float) Screen.height), "LOADING...", this.BG_Style);
        }
    }

    public virtual void Main()
    {
    }
}
