/*
 * Keeps car damage across sessions in five PlayerPrefs keys and draws it as a bar.
 * OnCollisionEnter turns impact speed into a pending hit. OnGUI splits that hit over five parts
 * with different divisors, saves them, and sums them into damage, clamped to the bar width.
 * FixedUpdate then compares damage with the bar width: when the bar is full, it adds a CrashGUI
 * with carDamaged set and disables Acceleration. A hit therefore reaches the crash check only
 * after an OnGUI pass.
 */
using UnityEngine;

public class Damage : MonoBehaviour 
{
	public Texture damageFrontTexture;
	public Texture damageBackTexture;
	
	public GUIStyle crashDefaultGUIStyle;
	public GUIStyle crashButtonGUIStyle;
	public GUIStyle crashCashGUIStyle;
	public GUIStyle shengAlertStyle;
	public GUIStyle englishAlertStyle;

	private float hit;
	private float damage;

	private Vector2 damageBarSize;
	private Vector2 damageBarPos;
	
	public string crashMessage;
	
	public GUIStyle labelStyle;
	
	public Transform mainCamera;
	
	private Camera gameCam;
	
	/// <summary>
	/// These starting values matter only until the first OnGUI, which overwrites both. Until then,
	/// FixedUpdate compares against a width of 100.
	/// </summary>
	public Damage()
	{
		damageBarPos = new Vector2(75,15);				
		damageBarSize = new Vector2(100, 25);
	}
	
	void Start()
	{
		hit = 0;
		damage = 0;
		
		// mainCamera must carry a Camera, because OnGUI projects through gameCam.
		gameCam = mainCamera.gameObject.GetComponent(typeof(Camera)) as Camera;
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.rigidbody)
		{
			// Example: a 50 units/s impact gives hit = 1.5, which the next OnGUI adds once.
			hit = collision.relativeVelocity.magnitude * 0.03f;
		}
	}
	
	void OnCollisionExit()
	{
		// When contact ends, any hit not yet taken up by OnGUI is dropped.
		hit = 0;
	}
	
	private float bodyDamage;
	private float shocksDamage;
	private float wheelsDamage;
	private float gearBoxDamage;
	private float engineDamage;
	
	void FixedUpdate()
	{	
		CrashGUI crashScreen = null;
		
		crashCashGUIStyle.fontSize = (int)(Screen.width * 0.04f);
		
		// Damage is clamped to the bar width, so this fires once it reaches 100.
		if(damage >= damageBarSize.x && !gameObject.GetComponent(typeof(CrashGUI)))
		{
			crashScreen = gameObject.AddComponent(typeof(CrashGUI)) as CrashGUI;
			crashScreen.defaultStyle = crashDefaultGUIStyle;
			crashScreen.buttonStyle = crashButtonGUIStyle;
			crashScreen.crashMessage = crashMessage;
			crashScreen.carDamaged = true;
			crashScreen.crashCashGUIStyle = this.crashCashGUIStyle;
			crashScreen.shengAlertStyle = shengAlertStyle;
			crashScreen.englishAlertStyle = englishAlertStyle;
			(gameObject.GetComponent(typeof(Acceleration)) as Acceleration).enabled = false;
		}
		
	}
	
	
	void OnGUI()
	{
		float posY = Screen.height - 25;
		
		damageBarPos = new Vector2(15, posY);
		
		// Vector2.one becomes the world point (1,1,0). Only the x of its screen position moves the
		// bar.
		Vector2 sPos = gameCam.WorldToScreenPoint(Vector2.one);
		
		damageBarSize = new Vector2(100, 25);

		// A hit is added once and then cleared, however many OnGUI calls follow.
		bodyDamage = PlayerPrefs.GetFloat("IntelMatBodyDamage") + (hit / 1.2f);
		shocksDamage = PlayerPrefs.GetFloat("IntelMatShocksDamage") + (hit / 1.4f);
		wheelsDamage = PlayerPrefs.GetFloat("IntelMatWheelsDamage") + (hit / 1.6f);
		gearBoxDamage = PlayerPrefs.GetFloat("IntelMatGearBoxDamage") + (hit / 1.8f);
		engineDamage = PlayerPrefs.GetFloat("IntelMatEngineDamage") + (hit / 2);
		hit = 0;
		
		PlayerPrefs.SetFloat("IntelMatBodyDamage", bodyDamage);
		PlayerPrefs.SetFloat("IntelMatShocksDamage", shocksDamage);
		PlayerPrefs.SetFloat("IntelMatWheelsDamage", wheelsDamage);
		PlayerPrefs.SetFloat("IntelMatGearBoxDamage", gearBoxDamage);
		PlayerPrefs.SetFloat("IntelMatEngineDamage", engineDamage);
		
		// dam is about 66.67, so damage is the parts' sum times 1.5. A hit of 1.5 adds about 4.84
		// to the sum, which is 7.26 on the bar.
		float dam = damageBarSize.x / 1.5f;
		damage = Mathf.Clamp(((bodyDamage / dam) + (shocksDamage / dam) + (wheelsDamage / dam) + (gearBoxDamage / dam) + (engineDamage / dam)), 0, damageBarSize.x);
		
		DamageBar(sPos, damageBarSize, damage);
	}
	
	public virtual void DamageBar(Vector2 location, Vector2 size, float progress)
	{
		// The back texture spans the full width. The front texture at the same spot is progress
		// pixels wide, from 0 to 100, 120 pixels above the bottom edge.
		GUI.DrawTexture(new Rect(location.x + (Screen.width / 4.5f),Screen.height - 120,size.x,size.y), damageBackTexture);
		GUI.DrawTexture(new Rect(location.x + (Screen.width / 4.5f),Screen.height - 120,progress,size.y), damageFrontTexture);
		
		GUI.Label(new Rect(location.x + (Screen.width / 4.5f),Screen.height - 120,size.x,size.y), "DAMAGE", labelStyle);
	}
}
