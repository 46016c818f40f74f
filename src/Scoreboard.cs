/*
 * Tracks the player car's run: forward distance since Start, bag points, cash, and five per-part
 * damage values loaded from PlayerPrefs for the active car. Each FixedUpdate writes points,
 * distance and cash into GUIText objects found by tag, then adds the latest collision hit to every
 * damage part and recomputes total damage. OnCollisionEnter only records the hit, and FixedUpdate
 * consumes it and resets it to zero. If several collisions occur before one physics step, only the
 * last one counts. Other scripts, such as the money bag pickup, raise points directly.
 */
using UnityEngine;


[System.Serializable]
public class Scoreboard : MonoBehaviour {

public GUIStyle scoreboardBG_style;
public GUIStyle scoreboardLabelStyle;
public GUIStyle damageBG_style;
public GUIStyle damage_style;
public GUIStyle scoreboardValueStyle;

private Rect pointsLabel_rect;
private Rect distanceLabel_rect;
private Rect damageLabel_rect;
private Rect cashLabel_rect;
private float scoreboardBG_height ;
private float scoreboardBG_xPos;
public float scoreboardBG_yPos;
private float scoreboardBG_width;
private Rect scoreboardBG_rect;
private Rect pointsValue_rect;
private Rect distanceValue_rect;
private Rect cashValue_rect;
private Rect damage_rect;
private Rect damageBG_rect;
private float damage_yPos;
private float damage_xPos;
private float damageBG_yPos;
private float damageBG_xPos;
private float damage_height;
private float damage_width;
private float damageBG_height;
private float damageBG_width;
private float tempDistance;
public float currentDistance;
private float hit;
[HideInInspector]
public float cash;
[HideInInspector]
public float cash_rival;
Transform[] trafficPool;
[HideInInspector]
public float damage;
[HideInInspector]
public float points;
[HideInInspector]
public float bodyDamage;
[HideInInspector]
public float shocksDamage;
[HideInInspector]
public float wheelsDamage;
[HideInInspector]
public float gearBoxDamage;
[HideInInspector]
public float engineDamage;

	public virtual void Start (){
	// Storing the starting z makes currentDistance measure travel from spawn, not world position.
	tempDistance =	transform.position.z;
	
	// Start needs an active object tagged Traffic_Spawn_Front with a TrafficSpawn_Front component,
	// or this line throws.
	trafficPool = GameObject.FindWithTag("Traffic_Spawn_Front").GetComponent<TrafficSpawn_Front>().trafficPool;
	
	// ActiveCar values 0, 1 and 2 each pick a key prefix. Any other value leaves all five damage
	// fields at zero, as do missing keys, since GetFloat then returns 0.
	int i = PlayerPrefs.GetInt("ActiveCar");
	
		if (Mathf.Approximately(i,0))
		{
			bodyDamage = PlayerPrefs.GetFloat("DebeMatBodyDamage");
			shocksDamage = PlayerPrefs.GetFloat("DebeMatShocksDamage");
			wheelsDamage =  PlayerPrefs.GetFloat("DebeMatWheelsDamage");
			gearBoxDamage =  PlayerPrefs.GetFloat("DebeMatGearBoxDamage");
			engineDamage = PlayerPrefs.GetFloat ("DebeMatEngineDamage");
		}
		
		else if (Mathf.Approximately(i,1))
		{
			bodyDamage = PlayerPrefs.GetFloat("IntelMatBodyDamage");
			shocksDamage = PlayerPrefs.GetFloat("IntelMatShocksDamage");
			wheelsDamage =  PlayerPrefs.GetFloat("IntelMatWheelsDamage");
			gearBoxDamage =  PlayerPrefs.GetFloat("IntelMatGearBoxDamage");
			engineDamage = PlayerPrefs.GetFloat ("IntelMatEngineDamage");
		}
		
		else if (Mathf.Approximately(i,2))
		{
			bodyDamage = PlayerPrefs.GetFloat("RedBaronMatBodyDamage");
			shocksDamage = PlayerPrefs.GetFloat("RedBaronMatShocksDamage");
			wheelsDamage =  PlayerPrefs.GetFloat("RedBaronMatWheelsDamage");
			gearBoxDamage =  PlayerPrefs.GetFloat("RedBaronMatGearBoxDamage");
			engineDamage = PlayerPrefs.GetFloat ("RedBaronMatEngineDamage");
		}
	
	}
	
	public virtual void FixedUpdate () {

	// Rounds to whole units before dividing by 1000, so 1234.6 units travelled becomes 1235 and
	// shows as 1.235 KM. Driving backwards past the start gives a negative value.
	currentDistance =  Mathf.Round(transform.position.z- tempDistance)/1000;


	//updating  score
	GameObject.FindWithTag("Points").GetComponent<GUIText>().text = points + "  BAG$"; 
	
	//updating  distance
	GameObject.FindWithTag("Distance").GetComponent<GUIText>().text = currentDistance + " KM";
	
	//updating  cash
	GameObject.FindWithTag("Cash").GetComponent<GUIText>().text = "CA$H  " + cash;
	GameObject.FindWithTag("Cash_rival").GetComponent<GUIText>().text = "RIVAL $  " + cash_rival;
	
	
	//damage2
		bodyDamage = bodyDamage + hit;
		shocksDamage = shocksDamage + hit;
		wheelsDamage = wheelsDamage + hit;
		gearBoxDamage = gearBoxDamage + hit;
		engineDamage =  engineDamage + hit;
		// Clearing hit makes each recorded collision count in exactly one physics step.
		hit = 0;

	// A hit is added once, the same to each part, so the total rises by five times the hit.
	damage = bodyDamage + shocksDamage + wheelsDamage + gearBoxDamage + engineDamage;
}
	
	/// <summary>
	/// Only contacts with a Rigidbody and a relative speed above 4.5 count. The hit is speed times
	/// 0.03, so a speed of 10 adds 0.3 to each part. Any other contact sets hit to 0, which also
	/// discards a hit not yet consumed.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision) 
	{ 
		if (collision.rigidbody){
			if(collision.relativeVelocity.magnitude >4.5f){			
		hit = collision.relativeVelocity.magnitude*.03f;
		return;
			}
		}
		hit= 0;				
	}
	public virtual void Main () {

	}
}
