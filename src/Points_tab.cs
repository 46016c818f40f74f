/*
 * Draws a BAG$ tab with the saved points total. It sits right after the change-car button and just
 * below the play button, and reads their layout fields from their scripts on every OnGUI call.
 */
using UnityEngine;

[System.Serializable]
public class Points_tab : MonoBehaviour {
	
	public GUIStyle pointsTabStyle; 				//style for title bar
	public GUIStyle pointsTextStyle; 						//style for title text
	public Transform changeCarBtn_trans;
	public Transform playBtn_trans;
	private float points;
	[HideInInspector]
	public float pointsTab_width; 
	[HideInInspector]
	public float pointsTab_xPos;

	/// <summary>
	/// Points are read only once, so points saved later while this scene runs are not shown.
	/// </summary>
	public void  Start (){
		//Load saved points
		points = PlayerPrefs.GetFloat("Points");
	}
	
	public void  OnGUI (){
		//Calculate changeCar texture width
		Play_btn playBtn_script = (Play_btn) playBtn_trans.gameObject.GetComponent(typeof(Play_btn)); 
		ChangeCar_btn changeCarBtn_script = (ChangeCar_btn) changeCarBtn_trans.gameObject.GetComponent(typeof(ChangeCar_btn));
		
		pointsTab_xPos = changeCarBtn_script.changeCar_width;
		float pointsTab_yPos = playBtn_script.playBtn_pos.y + playBtn_script.playBtn_size.y;
		// Integer division: a 1280-wide screen gives a tab width of 426, and so font sizes of 34
		// and 44.
		pointsTab_width = Screen.width / 3;
		float pointsTab_height = Screen.height / 9.5f; //Height for points
		
		Rect pointsTab_rect = new Rect(pointsTab_xPos,pointsTab_yPos,pointsTab_width,pointsTab_height);
		// The value text starts at the tab's horizontal middle, about a sixth of its height lower.
		Rect pointsTextRect = new Rect(pointsTab_xPos + pointsTab_width /2 ,pointsTab_yPos + (pointsTab_height / 5.5f),pointsTab_width,pointsTab_height);
		
		pointsTabStyle.fontSize = (int) (pointsTab_width / 12.5f);
		pointsTextStyle.fontSize = (int) (pointsTab_width / 9.5f);
		GUI.Label(pointsTab_rect,"BAG$",pointsTabStyle);
		GUI.Label(pointsTextRect,points.ToString(),pointsTextStyle);
	}
}
