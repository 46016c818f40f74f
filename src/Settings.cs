/*
 * Draws a settings screen with three sliders: handling, sound effects and music. Start loads each
 * value from PlayerPrefs into valuesArray, or uses a default. On every OnGUI pass, each slider
 * reads and updates its entry in valuesArray, and the result is written straight back to
 * PlayerPrefs under the same key. A DASHBOARD button loads the "Dashboard" scene.
 */
using UnityEngine;

[System.Serializable]
public class Settings : MonoBehaviour
{
    public GUIStyle settingsBGStyle;
	public GUIStyle dashboardBtnStyle;
	public GUIStyle sliderBGStyle;
    public GUIStyle lowTextStyle;
    public GUIStyle thumbStyle;
    public GUIStyle sliderBGColor_style;
    public GUIStyle labelStyle;

	private float   steeringSlider;
	private float   effectsVolumeSlider;
	private float   soundTrackVolumeSlider;

	private Rect    newDashBoardRect;

	/// <summary>
	/// Holds the three live values in the same order as the titles and keys in OnGUI: index 0
	/// handling, 1 effects, 2 music.
	/// </summary>
	private float[] valuesArray;

	public void Start ()
	{
       
        // GetFloat gives 0 for a missing key, and anything under 0.01 counts as unset, so a saved
        // value of 0 also comes back as the default 1.5 on the next start.
        if (PlayerPrefs.GetFloat("handling") < 0.01f)            
            steeringSlider = 1.5f;
        
        else
            steeringSlider = PlayerPrefs.GetFloat("handling");
        
        if (PlayerPrefs.GetFloat("effects_volume") < 0.01f)
            
            effectsVolumeSlider = 0.7f;
        else
            effectsVolumeSlider = PlayerPrefs.GetFloat("effects_volume");
        
        if (PlayerPrefs.GetFloat("soundTrack_volume") < 0.01f)
            
            soundTrackVolumeSlider = 1f;
        else
            soundTrackVolumeSlider = PlayerPrefs.GetFloat("soundTrack_volume");
           //creating array with these values
        valuesArray = new float[] { steeringSlider, effectsVolumeSlider, soundTrackVolumeSlider }; 
	}

	public void OnGUI ()
	{
		string[] myBoxTitles = new string[] { "HANDLING", "SOUND EFFECTS", "MUSIC" };
		string[] myBoxNames  = new string[] { "handling", "effects_volume", "soundTrack_volume" };
		// Box size and x are derived from the screen; for example, 1200×800 gives bWidth 1000,
		// bHeight about 145.5 and xPos 100.
		float bWidth  = Screen.width / 1.2f;
		float bHeight = Screen.height / 5.5f;
		float xPos    = Screen.width / 2 - bWidth / 2;
		float yPos;
		Rect newRect;
        float cWidth;

		
		for (int i = 0; i < myBoxNames.Length; i++)
		{
			bWidth = Screen.width / 1.2f;
			bHeight = Screen.height / 5.5f;
			xPos = Screen.width / 2 - bWidth / 2;
			// Rows stack downward from the centre, each 1.25 box-heights apart; with the 800-pixel
			// example, row 0 starts near y 152.7 and row 1 near y 334.5.
			yPos = (Screen.height / 2 - (bHeight * 1.7f)) + i * (bHeight + bHeight / 4);
			newRect = new Rect (xPos, yPos, bWidth, bHeight);

			settingsBGStyle.fontSize = (int)(bHeight / 3.5f);
			settingsBGStyle.padding.top = (int)(bHeight / 8);
			GUI.Label(newRect, myBoxTitles[i], settingsBGStyle);
            cWidth = (bWidth / 1.1f);
            float unitDivider = (cWidth / 25);
			Rect cPos = new Rect (xPos + (bWidth - cWidth) / 2, yPos + (bHeight / 1.5f), cWidth, unitDivider);
            Rect thumbPos = new Rect(xPos + (bWidth - cWidth) / 2, yPos + (bHeight / 1.5f) + (unitDivider / 3), cWidth, unitDivider / 4.5f);
            // The thumb's overflow grows with the track size, so the handle keeps the same
            // proportions at any resolution.
            thumbStyle.overflow.left = (int)unitDivider;
            thumbStyle.overflow.right = (int)unitDivider;
            thumbStyle.overflow.top = (int)(unitDivider / 10);
            thumbStyle.overflow.bottom = (int)(unitDivider / 10);
            GUI.Label(thumbPos, "", sliderBGColor_style);
            
            // Handling gets a 0–2.5 range and the two volumes get 0–1.
            if (Mathf.Approximately(i, 0))
                valuesArray[i] = GUI.HorizontalSlider(cPos, valuesArray[i], 0.0f, 2.5f, sliderBGStyle, thumbStyle);
            else
			    valuesArray[i] = GUI.HorizontalSlider(cPos, valuesArray[i], 0.0f, 1.0f, sliderBGStyle, thumbStyle);
			
			// The value is saved on every GUI pass, not only when it changes.
			PlayerPrefs.SetFloat(myBoxNames[i], valuesArray[i]);

            Rect lowLabelPos = new Rect(xPos + (bWidth - cWidth) / 2, yPos + (bHeight / 3), 0, 0);
            lowTextStyle.fontSize = (int)(bHeight / 6);
            GUI.Label(lowLabelPos, "LOW", lowTextStyle);
            // The HIGH label sits near the right end of the track, at cWidth/1.07 from its left
            // edge; the zero-size rects let the labels draw from that point.
            Rect highLabelPos = new Rect(xPos + (bWidth - cWidth) / 2 + (cWidth / 1.07f), yPos + (bHeight / 3.5f), 0, 0);
            GUI.Label(highLabelPos, "HIGH", lowTextStyle);
		}
	    
		float btnWidth  = Screen.width / 6;
		float btnHeight = Screen.height / 12.5f;
		
		// The button's right edge lines up with the right edge of the slider boxes.
		float btnxPos   = xPos + bWidth - btnWidth;
		float btnyPos   = Screen.height - btnHeight * 1.5f;
		
		Rect dashboardBtnRect = new Rect(btnxPos, btnyPos, btnWidth, btnHeight);

		dashboardBtnStyle.fontSize = (int)(btnHeight / 2);
		
		if (GUI.Button(dashboardBtnRect, "DASHBOARD", dashboardBtnStyle))
			Application.LoadLevel("Dashboard");	
	}
}
