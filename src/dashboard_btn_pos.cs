/*
 * Positions this GUITexture as a button starting at the screen centre. While it is enabled, each
 * frame reads damage, cash and points from the Scoreboard on the PlayerCar object. A new touch
 * inside the button adds the earned cash and points to the stored PlayerPrefs totals, then saves
 * the five damage values under keys chosen by the ActiveCar index. Finally it loads the DashBoard
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class dashboard_btn_Pos : MonoBehaviour {
	
	Rect dashboardBtn_rect;
	float dashboardBtn_xPos;
	float dashboardBtn_yPos;
	float dashboardBtn_width;
	float dashboardBtn_height;

	//send this variables to dashboard via playerprefs
	//for car health status
	float bodyDamage;
	float shocksDamage;
	float wheelsDamage;
	float gearBoxDamage;
	float engineDamage;
	
	//just send the earned ones to the playerprefs
	float cash;
	float points;
	
	
	void Start () {
		
		float dashboardBtn_width=Screen.width/3;
		float dashboardBtn_height=Screen.height/10;
		// The left edge sits on the horizontal centre: at 1920x1080 the button is 640x108 at (960,
		// 540).
		float dashboardBtn_xPos=Screen.width/2;
		float dashboardBtn_yPos=Screen.height/2;
		float dashboardBtn_zPos=dashboardBtn_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=dashboardBtn_zPos;
		pixelInset.y=dashboardBtn_yPos;
		pixelInset.width=dashboardBtn_width;
		pixelInset.height=dashboardBtn_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
	
	void Update () {

		bool enabled = true;
		dashboardBtn_xPos=gameObject.GetComponent<GUITexture>().pixelInset.x;
		dashboardBtn_yPos=gameObject.GetComponent<GUITexture>().pixelInset.y;
		dashboardBtn_width=gameObject.GetComponent<GUITexture>().pixelInset.width;
		dashboardBtn_height=gameObject.GetComponent<GUITexture>().pixelInset.height;
		// The rect is rebuilt from the live inset each frame, so touch tests follow any later
		// inset change.
		dashboardBtn_rect=new Rect(dashboardBtn_xPos,dashboardBtn_yPos,dashboardBtn_width,dashboardBtn_height);
	///getting the values from the scoreboard script..
		
		if (gameObject.GetComponent<GUITexture>().enabled ==enabled){
		// These fields are re-read every enabled frame, so the saved values are whatever
		// Scoreboard holds on the frame the touch begins.
		bodyDamage=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).bodyDamage;
		shocksDamage=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).shocksDamage;
		wheelsDamage=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).wheelsDamage;
		gearBoxDamage=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).gearBoxDamage;
		engineDamage=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).engineDamage;
		
		cash=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).cash;
		points=((Scoreboard)GameObject.FindWithTag("PlayerCar").GetComponent(typeof(Scoreboard))).points;
		//add cash to the existing playerprefs value
		float cashValue=PlayerPrefs.GetFloat("Cash")+cash;
		//add points to the existing playerprefs value
		float pointsValue=PlayerPrefs.GetFloat("Points")+points;
		
		// ActiveCar picks the key prefix for the damage values, and PlayerPrefs.GetInt returns 0
		// when the key is unset, so an unset index saves under the first prefix. An index other
		// than 0, 1 or 2 saves cash and points but no damage.
		int variable=PlayerPrefs.GetInt("ActiveCar");
		
		if (Input.touchCount>0 && dashboardBtn_rect.Contains(Input.GetTouch(0).position)){
		if (Input.GetTouch(0).phase==TouchPhase.Began){

		// The totals are computed before the touch check but written only when a touch begins; for
		// example, a stored Cash of 100 plus 25 earned writes 125.
		PlayerPrefs.SetFloat("Cash",cashValue);
		PlayerPrefs.SetFloat("Points",pointsValue);
		
			// The int is converted to float for Mathf.Approximately, so each branch matches
			// exactly 0, 1 or 2.
			if(Mathf.Approximately(variable,0)){
		//save damage values to playerprefs
		PlayerPrefs.SetFloat("DebeMatBodyDamage",bodyDamage);
		PlayerPrefs.SetFloat("DebeMatShocksDamage",shocksDamage);
		PlayerPrefs.SetFloat("DebeMatWheelsDamage",wheelsDamage);
		PlayerPrefs.SetFloat("DebeMatGearBoxDamage",gearBoxDamage);
		PlayerPrefs.SetFloat("DebeMatEngineDamage",engineDamage);
			}
		
			else if(Mathf.Approximately(variable,1)){
		//save damage values to playerprefs
		PlayerPrefs.SetFloat("IntelMatBodyDamage",bodyDamage);
		PlayerPrefs.SetFloat("IntelMatShocksDamage",shocksDamage);
		PlayerPrefs.SetFloat("IntelMatWheelsDamage",wheelsDamage);
		PlayerPrefs.SetFloat("IntelMatGearBoxDamage",gearBoxDamage);
		PlayerPrefs.SetFloat("IntelMatEngineDamage",engineDamage);
             }
			else if(Mathf.Approximately(variable,2)){
		//save damage values to playerprefs
		PlayerPrefs.SetFloat("RedBaronMatBodyDamage",bodyDamage);
		PlayerPrefs.SetFloat("RedBaronMatShocksDamage",shocksDamage);
		PlayerPrefs.SetFloat("RedBaronMatWheelsDamage",wheelsDamage);
		PlayerPrefs.SetFloat("RedBaronMatGearBoxDamage",gearBoxDamage);
		PlayerPrefs.SetFloat("RedBaronMatEngineDamage",engineDamage);
             }
		
		// The scene load comes after every write, so the DashBoard scene can read the saved
		// values.
		Application.LoadLevel("DashBoard");
						}
					}
				}
			}
		}
