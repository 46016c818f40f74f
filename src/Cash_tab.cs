/*
 * Draws a BANK tab with the saved cash amount, to the right of the points tab and just under the
 * play button. Cash is read once from PlayerPrefs at Start, so later changes show only after the
 * scene reloads. Each OnGUI pass takes its position from Points_tab and Play_btn.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class Cash_tab : MonoBehaviour
{
    public GUIStyle cashTabStyle;
    public GUIStyle cashTextStyle;
    public Transform pointsTab_trans;
    public Transform playBtn_trans;
    private float cash;

    public virtual void Start()
    {
        this.cash = UnityEngine.PlayerPrefs.GetFloat("Cash");
    }

    public virtual void OnGUI()
    {
        Play_btn playBtn = (Play_btn) ((UnityEngine.Component) this.playBtn_trans).gameObject.GetComponent(typeof(Play_btn));
        Points_tab pointsTab = (Points_tab) ((UnityEngine.Component) this.pointsTab_trans).gameObject.GetComponent(typeof(Points_tab));
        // The tab starts where the points tab ends.
        float xPos = pointsTab.pointsTab_xPos + pointsTab.pointsTab_width;
        float yPos = playBtn.playBtn_pos.y + playBtn.playBtn_size.y;
        float cash_width = (UnityEngine.Screen.width / 3);
        float cash_height = (UnityEngine.Screen.height / 9.5f);
        Rect newRect = new Rect(xPos, yPos, cash_width, cash_height);
        // The amount is moved half a tab to the right and a 5.5th of the height down, so it sits
        // beside the BANK caption. A 400-wide tab puts it 200 pixels in.
        Rect newRect1 = new Rect(xPos + cash_width / 2, yPos + cash_height / 5.5f, cash_width, cash_height);
        // Both fonts scale with the tab width. A 1200-wide screen gives a 400-wide tab, which
        // gives font sizes 32 and 42.
        this.cashTabStyle.fontSize = ((int) (cash_width / 12.5f));
        this.cashTextStyle.fontSize = ((int) (cash_width / 9.5f));
        UnityEngine.GUI.Label(newRect, "BANK", this.cashTabStyle);
        UnityEngine.GUI.Label(newRect1, Boo.Lang.Runtime.RuntimeServices.op_Addition("$ ", this.cash.ToString()), this.cashTextStyle);
    }
}
