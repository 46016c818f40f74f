/*
 * Draws a row of four menu buttons below the change-vehicle button, each with an icon, and loads
 * the scene named in menuURL at the same index. It also shows a number taken from saved badge
 * flags: the highest 1-based position among the badges saved as 1. The buttons split the screen
 * width evenly, and the row's height follows ChangeCar_btn's published fields on every OnGUI pass.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class Menu_tabs : MonoBehaviour
{
    public GUIStyle menuBG_Style;
    public GUIStyle achievementsNotification_style;
    private GUIStyle menuIcon_Style = new GUIStyle();
    public Texture2D[] menuIcons;
    public Transform changeCarBtn_trans;
    public float scrollSpeed = 5f;
    private float finger_xPos;
    private float xPos;
    private float yPos;
    /// <summary>
    /// menuNames, menuURL and menuIcons are matched by index, so each needs at least four entries.
    /// </summary>
    private UnityScript.Lang.Array menuNames = new UnityScript.Lang.Array(new object[] { "HOW TO PLAY", "SETTINGS", "ACHIEVEMENTS", "SERVICE" });
    private UnityScript.Lang.Array menuURL = new UnityScript.Lang.Array(new object[] { "Objective", "Settings", "Achievements", "Services" });
    private Rect newRect;
    private Rect achievementsNotification_rect;
    private float badgeCounter;
    private UnityScript.Lang.Array badges_array = new UnityScript.Lang.Array(new object[] { "Starlet", "Smarta", "Hotshot", "A_plus", "SkillsOnWheels", "MrFantastic", "Champ", "KingOfTheRoad" });

    public virtual void OnGUI()
    {
        ChangeCar_btn changeCarBtn = (ChangeCar_btn) ((UnityEngine.Component) this.changeCarBtn_trans).GetComponent(typeof(ChangeCar_btn));
        this.finger_xPos = 0;
        float scrollMenu_xPos = this.finger_xPos * this.scrollSpeed;
        int index = 0;
        while (index < this.menuNames.length) {
            float btn_width = (UnityEngine.Screen.width / this.menuNames.length);
            float btn_height = (UnityEngine.Screen.height / 8.5f);
            float icon_width = 0;
            // The third button (index 2) gets a narrower icon: half the button height instead of
            // two thirds.
            if (UnityEngine.Mathf.Approximately(index, 2)) {
                icon_width = btn_height / 2;
            }
            else {
                icon_width = btn_height / 1.5f;
            }
            float btn_xPos = btn_width * index;
            float scrollBar_xPos = (UnityEngine.Screen.width - btn_width * this.menuNames.length) * UnityEngine.Mathf.Clamp(index, 1, this.menuNames.length + 1);
            this.xPos = 0;
            this.yPos = changeCarBtn.changeCar_yPos + changeCarBtn.changeCar_height + 10;
            // Each button steps by its width plus 2 pixels. On a 1200-wide screen the buttons are
            // 300 wide, at x 0, 302, 604 and 906.
            Rect newRect = new Rect(this.xPos + (btn_width + 2) * index, this.yPos, btn_width, btn_height);
            Rect iconRect = new Rect(15 + (btn_width + 2) * index, this.yPos + btn_height / 4.5f, icon_width, btn_height / 1.5f);
            // The badge number is anchored at 15 + 2.86 button widths, which falls over the third
            // button.
            this.achievementsNotification_rect = new Rect(15 + btn_width * 1.43f * 2, this.yPos, 0, 0);
            this.menuBG_Style.fontSize = ((int) (btn_height / 3.5f));
            // Left padding grows by 3 pixels per character, so SETTINGS gets 24 and HOW TO PLAY
            // gets 33.
            this.menuBG_Style.padding.left = this.menuNames[index].ToString().Length * 3;
            if (UnityEngine.GUI.Button(newRect, this.menuNames[index].ToString(), this.menuBG_Style)) {
                UnityEngine.Application.LoadLevel(this.menuURL[index].ToString());
            }
            this.menuIcon_Style.normal.background = this.menuIcons[index];
            UnityEngine.GUI.Label(iconRect, string.Empty, this.menuIcon_Style);
            this.achievementsNotification_style.fontSize = ((int) (btn_height / 3.5f));
            int a = 0;
            // badgeCounter keeps the last earned badge's position, not a count: with only Champ
            // saved, it shows 7.
            while (a < this.badges_array.length) {
                if (UnityEngine.Mathf.Approximately(UnityEngine.PlayerPrefs.GetInt(this.badges_array[a].ToString()), 1)) {
                    this.badgeCounter = a + 1;
                }
                a++;
            }
            UnityEngine.GUI.Label(this.achievementsNotification_rect, this.badgeCounter.ToString(), this.achievementsNotification_style);
            index++;
        }
    }
}
