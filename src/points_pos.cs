/*
 * Sets this GUIText once at Start to white, 30 px from the left and just below the screen top. Its
 * font size is screen height divided by 32 using integer division, so 1080 gives 33.
 */
using UnityEngine;

[System.Serializable]
public class Points_Pos : MonoBehaviour {

	GUITexture scoreboardBG_GUITexture;
	Color text_color;
	
	void Start(){
		
		scoreboardBG_GUITexture=(GUITexture)GameObject.FindWithTag("Points_BG").GetComponent("GUITexture");
		
		text_color=new Color(1,1,1,1);
			
		float scoreboardBG_width=30;
		float scoreboardBG_y=Screen.height/1.03f;
		
		gameObject.GetComponent<GUIText>().material.color=text_color;
		
		Vector2 pixelOffset=gameObject.GetComponent<GUIText>().pixelOffset;
		pixelOffset.x=scoreboardBG_width;
		pixelOffset.y=scoreboardBG_y;
		gameObject.GetComponent<GUIText>().pixelOffset=pixelOffset;
		gameObject.GetComponent<GUIText>().fontSize=Screen.height/32;
	}
}
