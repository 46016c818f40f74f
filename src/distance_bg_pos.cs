/*
 * Places this GUITexture once at Start near the top-left, sized from the screen dimensions. It
 * also copies the inset position of the Points_BG texture into the public points_pos field.
 */
using UnityEngine;

[System.Serializable]
public class distance_bg_Pos : MonoBehaviour {

	public Vector2 points_pos;
	
	void Start(){
		
		
		points_pos.x=((GUITexture)GameObject.FindWithTag("Points_BG").GetComponent("GUITexture")).pixelInset.x;
		points_pos.y=((GUITexture)GameObject.FindWithTag("Points_BG").GetComponent("GUITexture")).pixelInset.y;
		
		float distanceBG_width=Screen.width/6;
		float distanceBG_height=Screen.height/18;
		float distanceBG_xPos=20;
		// The top edge sits 1.7 heights below the screen top; at a screen height of 1080 the
		// texture is 60 high and y is 1080-162=918.
		float distanceBG_yPos=(Screen.height-distanceBG_height*2.7f);
		float distanceBG_zPos=distanceBG_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=distanceBG_zPos;
		pixelInset.y=distanceBG_yPos;
		pixelInset.width=distanceBG_width;
		pixelInset.height=distanceBG_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
}
