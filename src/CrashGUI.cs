/*
 * Shows the crash screen over the game. FixedUpdate hides the driving controls by tag. Each OnGUI
 * call copies the player car's damage from its Scoreboard, turns off Acceleration and CrashCheck,
 * and draws an alert, the run's cash, bags and distance, and two buttons. Dashboard saves the
 * damage under the active car's keys, adds the run's cash and points to the saved totals and loads
 * DashBoard; Restart reloads the current scene. Both buttons first put back the time scale
 * captured in Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CrashGUI : MonoBehaviour {
	
	public Texture crash_BGTexture;
	public Texture dashboard_BGTexture;
	public Texture restart_BGTexture;
	
	public GUIStyle defaultStyle;
	public GUIStyle buttonStyle;
	public GUIStyle crashCashGUIStyle;
	public GUIStyle shengAlertStyle;
	public GUIStyle englishAlertStyle;
	
	[HideInInspector]
	public String crashMessage;
	
	/// <summary>
	/// When true, OnGUI shows the car-damaged message instead of a distance-based alert.
	/// </summary>
	[HideInInspector]
	public bool carDamaged = false;
	
	/// <summary>
	/// Copied from the Scoreboard on every OnGUI call and written to PlayerPrefs only by the
	/// Dashboard button.
	/// </summary>
	float bodyDamage;
	float shocksDamage;
	float wheelsDamage;
	float gearBoxDamage ;
	float engineDamage ;
	
	float shengAlertFontSize;
	float englishAlertFontSize;
	String newShengAlert; 
	String newEnglishAlert;
	
	//CrachAlerts array;
	public UnityScript.Lang.Array shengAlerts = new UnityScript.Lang.Array(new object[]{"UNAWEZA!!", "IZAA JOO", "USIJALI", "HAPO SAWA", "UMEIVA KIZEE", "KUJI BAMBA NAYO!!", "TEKE TEKE"});
	/// <summary>
	/// Parallel to shengAlerts: the same index picks the matching translation in both arrays.
	/// </summary>
	public UnityScript.Lang.Array englishAlerts = new UnityScript.Lang.Array(new object[]{"'you can do better'", "'too bad'", "'touch luck'", "'good job'", "'you're on fire'", "'show off'", "'!!!'"});
	
	/// <summary>
	/// Captured in Start and restored before either button loads a scene, since Time.timeScale
	/// carries over between scenes.
	/// </summary>
	float currentTimeScale; 
	int i1;
	int i2;int i3;
	
	//Jump Images Array
	[HideInInspector]
	public Texture2D[] jumpImages;
	public GUIStyle jumpImageStyle = new GUIStyle();
	
	
	public void  Start (){
		currentTimeScale = Time.timeScale;
		// Integer Range excludes its maximum, so i1 is 0 or 1, i2 is always 3 and i3 is always 5.
		i1 = UnityEngine.Random.Range(0,2);
		i2 = UnityEngine.Random.Range(3,4);
		i3 = UnityEngine.Random.Range(5,6);
		
		// A 1280-wide screen gives alert fonts of 64 and 38.
		shengAlertFontSize = Screen.width * 0.05f;
		englishAlertFontSize = Screen.width * 0.03f;
		
		shengAlertStyle.fontSize = (int)shengAlertFontSize;
		englishAlertStyle.fontSize = (int)englishAlertFontSize;
	}
	
	/// <summary>
	/// Runs every physics step; each tag must exist in the scene, since FindWithTag returns null
	/// when no object has it.
	/// </summary>
	public void  FixedUpdate (){
		//Disable driving controls and other Gui elements
		(GameObject.FindWithTag("Gas_Pedal").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
		(GameObject.FindWithTag("Reverse_Pedal").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
		(GameObject.FindWithTag("NOS").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
		(GameObject.FindWithTag("Pause_Btn").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
		(GameObject.FindWithTag("NOS_Fill").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
		(GameObject.FindWithTag("Reverse_Fill").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
		(GameObject.FindWithTag("NOS_Strip").GetComponent(typeof(GUITexture))as GUITexture).enabled = false;
	}
	
	public void  OnGUI (){
		GUI.depth = -5; //Set in front of all other GUIs
		
		//Car Stats
		bodyDamage = (GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)) as Scoreboard).bodyDamage;
		// Each damage field finds the PlayerCar object again, and that object must carry a
		// Scoreboard.
		shocksDamage = (GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)) as Scoreboard).shocksDamage;
		wheelsDamage = (GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)) as Scoreboard).wheelsDamage;
		gearBoxDamage = (GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)) as Scoreboard).gearBoxDamage;
		engineDamage = (GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)) as Scoreboard).engineDamage;
		
		//Bg Pos & Size
		float bgPos_X = Screen.width/4;
		// On a 1280x720 screen the box sits at 320, 160 and measures about 752.9 by 360.
		float bgPos_Y = Screen.height/4.5f;
		float bgSize_X = Screen.width/1.7f;
		float bgSize_Y = Screen.height/2;
		
		//Dashboard Btn
		float dashPos_X = Screen.width * 0.35f;
		// Both buttons share a row 62 percent down the screen, at 35 and 58 percent across.
		float dashPos_Y = Screen.height * 0.62f;
		
		//Restart Btn
		float restartPos_X = Screen.width * 0.58f;
		float restartPos_Y = Screen.height * 0.62f;

		//Btn Size
		float buttonSize_x = Screen.width * 0.15f;
		// At 720 pixels high this is 50.4, which makes the button font size 28.
		float buttonSize_y = Screen.height * 0.07f;
		
		//BG
		GUI.Box(new Rect(bgPos_X,bgPos_Y,bgSize_X,bgSize_Y),"", defaultStyle);
		
		//Disable ability to drive
		Scoreboard playerScoreboard = (GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard)) as Scoreboard);
		(GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Acceleration)) as Acceleration).enabled = false;
		(GameObject.FindWithTag("PlayerCar").GetComponent(typeof(CrashCheck)) as CrashCheck).enabled = false;
		
		// Checked in order: damage first, then distance under 5, under 10, and finally 10 or more.
		if(carDamaged){
			// Label rects scale from the box origin: x at 1.2 times bgPos_X, rows at 1.2 and 1.65
			// times bgPos_Y.
			GUI.Label(new Rect(bgPos_X * 1.2f , bgPos_Y * 1.2f,bgSize_X/1.4f,shengAlertFontSize),"NDAI IMEBEAT",shengAlertStyle);
			GUI.Label(new Rect(bgPos_X * 1.2f ,bgPos_Y * 1.65f ,bgSize_X/1.4f,englishAlertFontSize),"YOUR CAR IS DAMAGED",englishAlertStyle);

		}else if(playerScoreboard.currentDistance < 5){
			GUI.Label(new Rect(bgPos_X * 1.2f,bgPos_Y * 1.2f ,bgSize_X/1.4f,shengAlertFontSize),shengAlerts[i1].ToString() ,shengAlertStyle);
			GUI.Label(new Rect(bgPos_X * 1.2f,bgPos_Y * 1.65f ,bgSize_X/1.4f,englishAlertFontSize),englishAlerts[i1].ToString() ,englishAlertStyle);
		}else if (playerScoreboard.currentDistance < 10){
			GUI.Label(new Rect(bgPos_X * 1.2f ,bgPos_Y * 1.2f ,bgSize_X/1.4f,shengAlertFontSize),shengAlerts[i2].ToString() ,shengAlertStyle);
			GUI.Label(new Rect(bgPos_X * 1.2f,bgPos_Y * 1.65f ,bgSize_X/1.4f,englishAlertFontSize),englishAlerts[i2].ToString() ,englishAlertStyle);
		}else if(playerScoreboard.currentDistance >= 10){
			GUI.Label(new Rect(bgPos_X * 1.2f,bgPos_Y * 1.2f ,bgSize_X/1.4f,shengAlertFontSize),shengAlerts[i3].ToString() ,shengAlertStyle);
			GUI.Label(new Rect(bgPos_X * 1.2f ,bgPos_Y * 1.65f ,bgSize_X/1.4f,englishAlertFontSize),englishAlerts[i3].ToString() ,englishAlertStyle);
		}
				
		// The score labels use the English alert size and sit on one row at 2.2 times the box's
		// top.
		crashCashGUIStyle.fontSize = (int) englishAlertStyle.fontSize;
		
		GUI.Label(new Rect(bgPos_X * 1.15f ,bgPos_Y * 2.2f ,bgSize_X * 0.2f ,crashCashGUIStyle.fontSize * 1.2f), "CA$H "+ playerScoreboard.cash,crashCashGUIStyle);
		GUI.Label(new Rect(bgPos_X * 1.65f ,bgPos_Y * 2.2f,bgSize_X * 0.35f ,crashCashGUIStyle.fontSize * 1.2f), "BAG$: " + playerScoreboard.points,crashCashGUIStyle);
		GUI.Label(new Rect(bgPos_X * 2.2f ,bgPos_Y* 2.2f,bgSize_X * 0.45f,crashCashGUIStyle.fontSize * 1.2f), "Dist: " + playerScoreboard.currentDistance.ToString() + "km",crashCashGUIStyle);
		
		//Active Car
		var playerCarType = PlayerPrefs.GetInt("ActiveCar");			
		
		//Change font size fo rbuttons
		buttonStyle.fontSize = (int)(buttonSize_y/ 1.8f);
		if(GUI.Button(new Rect(dashPos_X,dashPos_Y,buttonSize_x,buttonSize_y), "Dashboard", buttonStyle)){

			// ActiveCar values 0, 1 and 2 pick the DebeMat, IntelMat and RedBaronMat key prefixes;
			// any other value saves no damage.
			if(Mathf.Approximately(playerCarType,0)){ //If Debe Mat
				PlayerPrefs.SetFloat("DebeMatBodyDamage",bodyDamage);
				PlayerPrefs.SetFloat("DebeMatShocksDamage",shocksDamage);
				PlayerPrefs.SetFloat("DebeMatWheelsDamage",wheelsDamage);
				PlayerPrefs.SetFloat("DebeMatGearBoxDamage",gearBoxDamage);
				PlayerPrefs.SetFloat("DebeMatEngineDamage",engineDamage);
			}else if (Mathf.Approximately(playerCarType,1)){ //If intel mat
				PlayerPrefs.SetFloat("IntelMatBodyDamage",bodyDamage);
				PlayerPrefs.SetFloat("IntelMatShocksDamage",shocksDamage);
				PlayerPrefs.SetFloat("IntelMatWheelsDamage",wheelsDamage);
				PlayerPrefs.SetFloat("IntelMatGearBoxDamage",gearBoxDamage);
				PlayerPrefs.SetFloat("IntelMatEngineDamage",engineDamage);
			}else if(Mathf.Approximately(playerCarType,2)){ //If red baron mat
				PlayerPrefs.SetFloat("RedBaronMatBodyDamage",bodyDamage);
				PlayerPrefs.SetFloat("RedBaronMatShocksDamage",shocksDamage);
				PlayerPrefs.SetFloat("RedBaronMatWheelsDamage",wheelsDamage);
				PlayerPrefs.SetFloat("RedBaronMatGearBoxDamage",gearBoxDamage);
				PlayerPrefs.SetFloat("RedBaronMatEngineDamage",engineDamage);
			}
			
			Time.timeScale = currentTimeScale;
			
			//New Points
			float newPoints =  PlayerPrefs.GetFloat("Points") + playerScoreboard.points;
			// The run's points and cash are added to the stored totals, and a key that was never
			// saved reads as 0.
			float newGamePoints = PlayerPrefs.GetFloat("Cash") + playerScoreboard.cash;
			
			//set new  points
			PlayerPrefs.SetFloat("Cash", newGamePoints);
			// Saved before LoadLevel, which needs a scene named DashBoard in the build.
			PlayerPrefs.SetFloat("Points",newPoints);
			
			//Go to dashboard
			Application.LoadLevel("DashBoard");
		}
		
		// Restart keeps no damage, cash or points from this run.
		if(GUI.Button(new Rect(restartPos_X,restartPos_Y  ,buttonSize_x,buttonSize_y), "Restart", buttonStyle)){
			Time.timeScale = currentTimeScale;
			//Restart in current scene
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
