/*
 * Shows a horizontally scrollable row of part images, each with a health bar and a repair button.
 * Damage values come from the IntelMat keys, loaded in Start. Dragging one touch scrolls the row.
 * A repair halves that part's stored damage and saves it.
 */
using UnityEngine;

[System.Serializable]
public class Vehicle_Parts : MonoBehaviour {
	
	public Texture[] vehicleParts;
	public float speed = 1.5f;
		
	public GUIStyle defaultGUIStyle;
	public GUIStyle goodHealthGUIStyle;
	public GUIStyle badHealthGUIStyle;
	public GUIStyle repairBtnGUIStyle;
	
	Vector2 defaultPos;
	Vector2 defaultSize;
	
	UnityScript.Lang.Array partsDamage;
	
	float bodyDamge;
	float shocksDamge;
	float wheelsDamge;
	float gearBoxDamge;
	float engineDamge;
	
	/// <summary>
	/// The key order matches partsDamage, so index counter saves to that part's own key.
	/// </summary>
	UnityScript.Lang.Array damagePlayerPrefs = new UnityScript.Lang.Array (new object[]{"IntelMatBodyDamage", "IntelMatShocksDamage", "IntelMatWheelsDamage","IntelMatGearBoxDamage","IntelMatEngineDamage"});
	
	float xPos = 15;
	float damage;
	int counter;
	
	public void Start () {
		defaultPos = new Vector2(15, Screen.height/2)   ;
	 	
	 	//Get Damage Values
		bodyDamge = PlayerPrefs.GetFloat("IntelMatBodyDamage");
		shocksDamge = PlayerPrefs.GetFloat("IntelMatShocksDamage");
		wheelsDamge = PlayerPrefs.GetFloat("IntelMatWheelsDamage");
		gearBoxDamge = PlayerPrefs.GetFloat("IntelMatGearBoxDamage");
		engineDamge = PlayerPrefs.GetFloat("IntelMatEngineDamage");
		
	 	partsDamage = new UnityScript.Lang.Array(new object[]{bodyDamge,shocksDamge,wheelsDamge,gearBoxDamge,engineDamge});
	}
	
	public void OnGUI(){
		
		GUI.depth = -5; //Set in front of all other GUIs
       	
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				var touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				xPos += touchDeltaPosition.x * speed;
				// The scroll stays between 15 and minus half an image width per part: five
				// 200-pixel images give a range of -500 to 15.
				xPos  = Mathf.Clamp(xPos,-(vehicleParts[0].width/2)* vehicleParts.Length, 15);

			}
			
		}
	
		//Vehicle Parts UI
		defaultSize  = new Vector2(vehicleParts[0].width/1.2f, vehicleParts[0].height/1.13f);
		// Each cell is the first image's size shrunk down; cells step 1.12 widths apart, starting
		// from xPos.
		defaultPos = new Vector2(xPos, Screen.height/2 - defaultSize.y/2);
		//displays contents of the damage array in the graphics array
		  for(counter = 0; counter  < vehicleParts.Length; counter ++){
		  	
		  
		  	// Each cell's background is its own part image; the cast needs every entry to be a
		  	// Texture2D.
		  	defaultGUIStyle.normal.background = (Texture2D)vehicleParts[counter];

			//BG
			GUI.Box( new Rect(defaultPos.x + defaultSize.x *1.12f * counter , defaultPos.y, defaultSize.x, defaultSize.y), "",defaultGUIStyle);
			
			//Image Width
			var barHealthWidth = defaultSize.x/1.2f;
			//Damage
			damage  = Mathf.Clamp(Damage(System.Convert.ToInt32(partsDamage[counter]),counter + 1),0,barHealthWidth);
			//HealthBar
			//Good Health
			GUI.Box( new Rect(defaultPos.x + defaultSize.x *1.12f * counter , defaultPos.y + defaultSize.y , barHealthWidth , 10), "",goodHealthGUIStyle);
			//Bad Health
			GUI.Box( new Rect(defaultPos.x + defaultSize.x *1.12f * counter , defaultPos.y + defaultSize.y , damage , 10), "",badHealthGUIStyle);
			 	
			//Repair btn
		 	if(GUI.Button( new Rect(defaultPos.x + defaultSize.x *1.12f * counter , defaultPos.y + defaultSize.y * 1.14f, barHealthWidth/1.2f, 40),"REPAIR",repairBtnGUIStyle)){
				// The halved value is kept in memory and saved, so a damage of 40 becomes 20 and
				// the red bar shrinks on the next OnGUI call.
				float newDamage = System.Convert.ToSingle(partsDamage[counter]);
				partsDamage[counter] = newDamage/2;
				PlayerPrefs.SetFloat(damagePlayerPrefs[counter].ToString(), System.Convert.ToSingle(partsDamage[counter]));
				
			 }
		  }//end for
	}
	
	/// <summary>
	/// Integer division by twice the one-based index: a damage of 50 gives 25 for the first part
	/// and 5 for the fifth. The caller clamps the result to the green bar's width.
	/// </summary>
	public int Damage(int value, int index){
	    return value/(index*2);
	}

}
