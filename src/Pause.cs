/*
 * Draws the pause menu with Resume and Dashboard buttons. Each frame it reads the player car's
 * damage values. Resume restores the time scale kept on the pause button and disables this menu.
 * Dashboard saves the damage values under the active car's key set, adds the run's points and cash
 * to the saved totals, restores the time scale and loads the dashboard scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour
{
	public GUIStyle dashboardBtn_style;

	public GUIStyle resumeBtn_style;

	private Vector2 dashboardBtn_pos;

	private Vector2 dashboardBtn_size;

	private Vector2 resumeBtn_pos;

	private Vector2 resumeBtn_size;

	private Rect resumeBtn_rect;

	private Rect dashboardBtn_rect;

	private float bodyDamage;

	private float shocksDamage;

	private float wheelsDamage;

	private float gearBoxDamage;

	private float engineDamage;

	public virtual void OnGUI()
	{
		bodyDamage = ((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).bodyDamage;
		shocksDamage = ((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).shocksDamage;
		wheelsDamage = ((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).wheelsDamage;
		gearBoxDamage = ((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).gearBoxDamage;
		engineDamage = ((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).engineDamage;
		// Integer division happens before the cast, so sizes truncate. For example, 1920x1080
		// gives buttons of 640x108.
		dashboardBtn_size = new Vector2((float)(Screen.width / 3), (float)(Screen.height / 10));
		dashboardBtn_pos = new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2));
		resumeBtn_size = new Vector2((float)(Screen.width / 3), (float)(Screen.height / 10));
		// The resume button sits just left of centre and the dashboard button starts at centre, so
		// they meet at mid-screen.
		resumeBtn_pos = new Vector2((float)(Screen.width / 2) - resumeBtn_size.x, (float)(Screen.height / 2));
		resumeBtn_rect = new Rect(resumeBtn_pos.x, resumeBtn_pos.y, resumeBtn_size.x, resumeBtn_size.y);
		dashboardBtn_rect = new Rect(dashboardBtn_pos.x, dashboardBtn_pos.y, dashboardBtn_size.x, dashboardBtn_size.y);
		// Font size is half the button height, e.g. 54 for a 108-pixel button.
		resumeBtn_style.fontSize = (int)(resumeBtn_size.y / 2f);
		if (GUI.Button(resumeBtn_rect, "RESUME GAME", resumeBtn_style))
		{
			float second = ((pauseBtn_Pos)GameObject.FindWithTag("Pause_Btn").GetComponent(typeof(pauseBtn_Pos))).currentTimeScale;
			((pauseBtn_Pos)GameObject.FindWithTag("Pause_Btn").GetComponent(typeof(pauseBtn_Pos))).isGamePaused = false;
			// The time scale is restored from the value stored on the pause button, not a fixed 1.
			Time.timeScale = second;
			((Behaviour)((Pause)gameObject.GetComponent(typeof(Pause)))).enabled = false;
		}
		dashboardBtn_style.fontSize = (int)(dashboardBtn_size.y / 2f);
		int @int = PlayerPrefs.GetInt("ActiveCar");
		Scoreboard scoreboard = (Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard));
		if (GUI.Button(dashboardBtn_rect, "DASHBOARD", dashboardBtn_style))
		{
			// Active car 0, 1 or 2 picks the key prefix; any other index saves no damage, but
			// points and cash are still added.
			if (Mathf.Approximately(@int, 0f))
			{
				PlayerPrefs.SetFloat("DebeMatBodyDamage", bodyDamage);
				PlayerPrefs.SetFloat("DebeMatShocksDamage", shocksDamage);
				PlayerPrefs.SetFloat("DebeMatWheelsDamage", wheelsDamage);
				PlayerPrefs.SetFloat("DebeMatGearBoxDamage", gearBoxDamage);
				PlayerPrefs.SetFloat("DebeMatEngineDamage", engineDamage);
			}
			else if (Mathf.Approximately(@int, 1f))
			{
				PlayerPrefs.SetFloat("IntelMatBodyDamage", bodyDamage);
				PlayerPrefs.SetFloat("IntelMatShocksDamage", shocksDamage);
				PlayerPrefs.SetFloat("IntelMatWheelsDamage", wheelsDamage);
				PlayerPrefs.SetFloat("IntelMatGearBoxDamage", gearBoxDamage);
				PlayerPrefs.SetFloat("IntelMatEngineDamage", engineDamage);
			}
			else if (Mathf.Approximately(@int, 2f))
			{
				PlayerPrefs.SetFloat("RedBaronMatBodyDamage", bodyDamage);
				PlayerPrefs.SetFloat("RedBaronMatShocksDamage", shocksDamage);
				PlayerPrefs.SetFloat("RedBaronMatWheelsDamage", wheelsDamage);
				PlayerPrefs.SetFloat("RedBaronMatGearBoxDamage", gearBoxDamage);
				PlayerPrefs.SetFloat("RedBaronMatEngineDamage", engineDamage);
			}
			// Run totals are added to the saved totals, so pressing this button twice before the
			// scene loads would count the run twice.
			float num = PlayerPrefs.GetFloat("Points") + scoreboard.points;
			float num2 = PlayerPrefs.GetFloat("Cash") + scoreboard.cash;
			PlayerPrefs.SetFloat("Cash", num2);
			PlayerPrefs.SetFloat("Points", num);
			float second2 = ((pauseBtn_Pos)GameObject.FindWithTag("Pause_Btn").GetComponent(typeof(pauseBtn_Pos))).currentTimeScale;
			// Time.timeScale is global and survives a scene load, so it is reset before switching.
			Time.timeScale = second2;
			Application.LoadLevel("DashBoard");
		}
	}
}
