/*
 * Draws the main menu panel below the top bar. It holds GAME MENU and SHOP headings, buttons that
 * load the Garage and Settings scenes, a CLOSED FOR TODAY button, and cash and points readouts
 * with icons. Cash and points are read once from PlayerPrefs at Start. Sizes are screen fractions
 * recomputed on every OnGUI pass, and the stack starts below TopBar's yPos plus its title bar
 * height.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class Other_Elements : MonoBehaviour
{
    public GUIStyle GUI_Style;
    public GUIStyle GUI_Style1;
    public GUIStyle GUI_Style2;
    public GUIStyle bankGUIStyle;
    public GUIStyle bankIconGUIStyle;
    public GUIStyle pointsGUIStyle;
    public GUIStyle pointsIconGUIStyle;
    public GUIStyle cashGUIStyle;
    public Texture routeIcon;
    public Texture serviceIcon;
    [UnityEngine.HideInInspector]
    public float cash;
    [UnityEngine.HideInInspector]
    public float points;
    public float content_Y_space = 0.5f;
    public float section_Y_space = 10;
    public Transform topBar;

    public virtual void Start()
    {
        this.cash = UnityEngine.PlayerPrefs.GetFloat("Cash");
        this.points = UnityEngine.PlayerPrefs.GetFloat("Points");
    }

    public virtual void OnGUI()
    {
        // Depth 0 draws over the BG box at depth 10.
        UnityEngine.GUI.depth = 0;
        TopBar topBar_GUI = (TopBar) ((UnityEngine.Component) this.topBar).gameObject.GetComponent(typeof(TopBar));
        float screen_width = (UnityEngine.Screen.width);
        float screen_height = (UnityEngine.Screen.height);
        // Each section is a sixth of the screen wide and 1/9.5 of it high, so 200 × 80 at 1200 ×
        // 760.
        float section_width = screen_width / 6;
        float section_height = screen_height / 9.5f;
        // screen_width minus itself is 0, so every left-column x is 15.
        float xPos1 = screen_width - screen_width + 15;
        float yPos1 = topBar_GUI.yPos + topBar_GUI.titleBar_height + this.section_Y_space;
        float xPos2 = screen_width - screen_width + 15;
        float yPos2 = yPos1 + section_height + this.content_Y_space;
        float xPos3 = screen_width - screen_width + 15;
        // Positions 2 and 3 are equal, as are 4 and 5; the second column starts one section width
        // plus section_Y_space to the right, on the top row.
        float yPos3 = yPos1 + section_height + this.content_Y_space;
        float xPos4 = xPos1 + section_width + this.section_Y_space;
        float yPos4 = yPos1;
        float xPos5 = xPos1 + section_width + this.section_Y_space;
        float yPos5 = yPos1;
        // Fonts scale with width: at 1200 wide the styles get sizes 23, 27 and 21.
        this.GUI_Style1.fontSize = ((int) (screen_width / 52));
        GUI_Style.fontSize = ((int) (screen_width / 43));
        this.GUI_Style2.fontSize = ((int) (screen_width / 55));
        GUIContent serviceGUIContent = new GUIContent("SERVICES", this.serviceIcon);
        UnityEngine.GUI.Box(new Rect(xPos1, yPos1, section_width, section_height), "GAME MENU", GUI_Style);
        // The services button is two thirds of a section wide and one and a half sections tall, in
        // the second column.
        if (UnityEngine.GUI.Button(new Rect(xPos5, yPos5, section_width / 1.5f, section_height * 1.5f), serviceGUIContent, this.GUI_Style2)) {
            UnityEngine.Application.LoadLevel("Garage");
        }
        if (UnityEngine.GUI.Button(new Rect(xPos3, yPos3, section_width, section_height), "GAME SETTINGS", this.GUI_Style1)) {
            UnityEngine.Application.LoadLevel("Settings");
        }
        // The bank block uses its own layout, independent of the section grid. At 1200 × 760 it
        // starts at 400, 124.6 and spans 750 × 152.
        Vector2 bankIconPos = new Vector2(((UnityEngine.Screen.width) / 3), (UnityEngine.Screen.height) / 6.1f);
        Vector2 bankBoxSize = new Vector2((UnityEngine.Screen.width) / 1.6f, ((UnityEngine.Screen.height) / 5));
        Vector2 bankLabelPos = new Vector2(bankIconPos.x + 5, bankIconPos.y + 10);
        Vector2 bankLabelSize = new Vector2(bankBoxSize.x / 5, bankBoxSize.y / 1.2f);
        // The points block sits 1.25 label heights below the bank block. The label height is box
        // height / 1.2, so 152 gives 126.7 and an offset of 158.3.
        Vector2 pointsIconPos = new Vector2(bankIconPos.x, bankIconPos.y + bankLabelSize.y * 1.25f);
        Vector2 pointsBoxSize = new Vector2(bankBoxSize.x, bankBoxSize.y);
        Vector2 pointsLabelPos = new Vector2(pointsIconPos.x + 15, pointsIconPos.y + 10);
        Vector2 pointsLabelSize = new Vector2(pointsBoxSize.x / 7.5f, pointsBoxSize.y / 1.2f);
        // Both readouts share one font size, a quarter of the bank label width: 750 / 5 = 150,
        // which gives 37.
        float fontSize = bankLabelSize.x / 4;
        this.bankGUIStyle.fontSize = (int) fontSize;
        this.pointsGUIStyle.fontSize = (int) fontSize;
        UnityEngine.GUI.Label(new Rect(bankIconPos.x, bankIconPos.y, bankBoxSize.x, bankBoxSize.y), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("CASH: ", this.cash.ToString()), " BOB"), this.bankGUIStyle);
        UnityEngine.GUI.Label(new Rect(bankLabelPos.x, bankLabelPos.y, bankLabelSize.x, bankLabelSize.y), string.Empty, this.bankIconGUIStyle);
        UnityEngine.GUI.Label(new Rect(pointsIconPos.x, pointsIconPos.y, pointsBoxSize.x, pointsBoxSize.y), Boo.Lang.Runtime.RuntimeServices.op_Addition("HESHPOINTS: ", this.points.ToString()), this.pointsGUIStyle);
        UnityEngine.GUI.Label(new Rect(pointsLabelPos.x, pointsLabelPos.y, pointsLabelSize.x, pointsLabelSize.y), string.Empty, this.pointsIconGUIStyle);
        float xPos21 = screen_width - screen_width + 15;
        // The shop section comes after the settings button, with one section gap.
        float yPos21 = yPos3 + section_height + this.section_Y_space;
        float xPos22 = screen_width - screen_width + 15;
        float yPos22 = yPos21 + section_height + this.content_Y_space;
        UnityEngine.GUI.Box(new Rect(xPos21, yPos21, section_width, section_height), "SHOP", GUI_Style);
        // Clicking this button does nothing; it only shows its text.
        if (UnityEngine.GUI.Button(new Rect(xPos22, yPos22, section_width, section_height), "CLOSED FOR TODAY", this.GUI_Style1)) {
        }
    }
}
