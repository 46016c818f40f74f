/*
 * Shows a swipeable row of badges, each drawn lit or dimmed according to a saved value, plus a
 * button that loads the Dashboard scene. Each OnGUI call resizes everything from the screen and
 * adds any one-finger horizontal swipe to the scroll offset. It then clamps the offset and lays
 * the badges out at a fixed stride.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Achievements : MonoBehaviour
{
    public GUIStyle BGStyle;
    public GUIStyle instructionsStyle;
    public GUIStyle homeButtonStyle;
    public Texture2D[] activeBadges;
    public Texture2D[] inActiveBadges;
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
    /// Badge names in display order. Each name is that badge's PlayerPrefs key, and its index ties
    /// it to the same slot in activeBadges and inActiveBadges.
    /// </summary>
    private UnityScript.Lang.Array badges_array;

    public Achievements()
    {
        this.badges_array = new UnityScript.Lang.Array(new object[] { "Starlet", "Smarta", "Hotshot", "A_plus", "SkillsOnWheels", "MrFantastic", "Champ", "KingOfTheRoad" });
    }
    private float touchDelta = 0;
    private float overall_xPos = 0;

    public virtual void OnGUI()
    {
        // Size depends only on screen height: on a 720-pixel-tall screen each badge is 360 wide
        // and 480 tall.
        this.width = (float) (Screen.height / 2);
        this.height = (float) ((float) Screen.height / 1.5f);
        this.homeButton_width = (float) ((float) Screen.width / 6);
        this.homeButton_height = (float) ((float) Screen.height / 12);
        this.homeButton_xPos = (float) ((float) Screen.width - (this.homeButton_width + 10));
        this.homeButton_yPos = (float) ((float) Screen.height - this.homeButton_height * 1.3f);

        if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            touchDelta = Input.GetTouch(0).deltaPosition.x;
            overall_xPos += touchDelta * 3;
        }
        int badgeIndex;
        // inActiveBadges sets how many badges are drawn, so activeBadges and the eight names need
        // an entry for each of those indices.
        for (badgeIndex = 0; badgeIndex < Extensions.get_length(this.inActiveBadges); badgeIndex++)
        {
            this.yPos = (float) ((float) Screen.height / 5.2f);
            // The clamp runs from minus the amount the full row overflows the screen up to 1: with
            // 8 badges 375 wide on a 1280-wide screen, 8 * 375 = 3000, giving a range of -1720 to
            // 1. overall_xPos is kept to them, so it does not drift past these bounds.
            this.xPos = (float) Mathf.Clamp(overall_xPos, (float) -Mathf.Abs((float) ((float) Screen.width - (this.width + 15) * Extensions.get_length(this.inActiveBadges))), (float) 1);
            overall_xPos = this.xPos;
            this.newRect = new Rect((float) (this.xPos + (this.width + 15) * badgeIndex), this.yPos, this.width, this.height);
            // GetInt returns 0 for a key that was never saved, so a badge shows its inactive
            // picture until its key holds a non-zero value. Any non-zero value counts as earned.
            if ((bool) Mathf.Approximately((float) PlayerPrefs.GetInt(((object) this.badges_array[badgeIndex]).ToString()), (float) 0)) this.BGStyle.normal.background = this.inActiveBadges[badgeIndex];
            else this.BGStyle.normal.background = this.activeBadges[badgeIndex];
            this.BGStyle.fontSize = (int) (this.height / 7);
            GUI.Label(this.newRect, "", this.BGStyle);
        }
        this.homeButtonRect = new Rect(this.homeButton_xPos, this.homeButton_yPos, this.homeButton_width, this.homeButton_height);
        this.homeButtonStyle.fontSize = (int) ((float) (this.homeButton_width / 6.5));
        // The button sits 10 pixels from the right edge, with its bottom 0.3 of its own height
        // above the bottom of the screen.
        if ((bool) GUI.Button(this.homeButtonRect, "DASHBOARD", this.homeButtonStyle)) Application.LoadLevel("Dashboard");
    }

    public virtual void Main()
    {
    }
}
