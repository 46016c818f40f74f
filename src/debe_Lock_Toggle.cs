/*
 * Shows a padlock over the screen centre while debeBought marks the car unowned, and a tick once
 * Cars sets selected. Each frame, Update copies the Cars object's errorScreen and the debeBought
 * key into fields, and OnGUI draws from those fields.
 */
using System;
using UnityEngine;

[Serializable]
public class debe_Lock_Toggle : MonoBehaviour
{
    public bool isBought;
    public GUIStyle lockStyle;
    public bool selected;
    public GUIStyle selectedGUIStyle;
    public bool errorWindow;

    public virtual void Update()
    {
        errorWindow = ((Cars)GameObject.FindWithTag("Cars").GetComponent(typeof(Cars))).errorScreen;
        int bought = PlayerPrefs.GetInt("debeBought");
        // Only a stored 0 or 1 changes isBought; any other value leaves the previous state.
        if (Mathf.Approximately(bought, 0))
        {
            isBought = false;
        }
        else if (Mathf.Approximately(bought, 1))
        {
            isBought = true;
        }
    }

    public virtual void OnGUI()
    {
        // The padlock is hidden while the Cars error box is up.
        if (!isBought && !errorWindow)
        {
            float lockX = Screen.width / 2.5f;
            float lockY = Screen.height / 2.5f;
            float lockWidth = Screen.width / 6;
            float lockHeight = Screen.height / 3.8f;
            GUI.Label(new Rect(lockX, lockY, lockWidth, lockHeight), string.Empty, lockStyle);
        }
        if (selected)
        {
            // The tick shares the padlock's corner but is smaller, an eighth of the width by a
            // fifth of the height.
            float tickX = Screen.width / 2.5f;
            float tickY = Screen.height / 2.5f;
            float tickWidth = Screen.width / 8;
            float tickHeight = Screen.height / 5;
            GUI.Label(new Rect(tickX, tickY, tickWidth, tickHeight), string.Empty, selectedGUIStyle);
        }
    }

    public virtual void Main()
    {
    }
}
