/*
 * Draws a slanted title bar with one button that loads the scene named backURL, and keeps the
 * screen from sleeping from Start onward.
 */
using System;
using UnityEngine;

[Serializable]
public class Gen_TopBar : MonoBehaviour
{
    public GUIStyle GUI_Style;
    public GUIStyle GUIPlayButton_Style;
    [HideInInspector]
    public float titleBar_height;
    public string topBarTitle;
    public string backURL;
    public string buttonName;
    float counter;
    [HideInInspector]
    public float yPos;

    public virtual void Start()
    {
        Screen.sleepTimeout = -1;
    }

    public virtual void OnGUI()
    {
        // Negative depth draws this GUI above controls with a higher depth.
        GUI.depth = -5;
        yPos = 10f;
        Matrix4x4 matrix = Matrix4x4.identity;
        // Setting row 0 to (1, -0.2, 0, 0) maps x to x - 0.2y, a horizontal shear: a point at y
        // 100 shifts 20 pixels left.
        matrix.SetRow(0, new Vector4(1f, -0.2f, 0f, 0f));
        GUI.matrix = matrix;
        float width = Screen.width;
        float height = Screen.height;
        float barWidth = width - 40;
        titleBar_height = height / 8.5f;
        float barX = width - width + 30;
        float buttonX = barWidth / 1.12f;
        float buttonY = yPos * 1.5f;
        // At 1280 wide the bar is 1240, and 1240 / 9.5 = 130.5, which is clamped to 80.
        float buttonWidth = Mathf.Clamp(barWidth / 9.5f, 60f, 80f);
        float buttonHeight = titleBar_height / 1.5f;
        GUI_Style.fontSize = (int)(width / 25f);
        GUIPlayButton_Style.fontSize = (int)(width / 45f);
        GUI.Box(new Rect(barX, yPos, barWidth, titleBar_height), topBarTitle, GUI_Style);
        if (GUI.Button(new Rect(buttonX, buttonY, buttonWidth, buttonHeight), buttonName, GUIPlayButton_Style))
        {
            Application.LoadLevel(backURL);
        }
    }

    public virtual void Main()
    {
    }
}
