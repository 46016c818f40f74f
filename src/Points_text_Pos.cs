/*
 * Anchors this object's GUIText to the current pixel inset of the GUITexture tagged Points_BG,
 * colours it light grey, and sizes its font from that inset's height.
 */
using UnityEngine;

[System.Serializable]
public class Points_text_Pos : MonoBehaviour {

	GUITexture scoreboardBG_GUITexture;
	Color text_color;
	
	void Start(){
		
		scoreboardBG_GUITexture=(GUITexture)GameObject.FindWithTag("Points_BG").GetComponent("GUITexture");
		
		text_color=new Color(0.8f,0.8f,0.8f,1);
		
		float scoreboardBG_width=scoreboardBG_GUITexture.pixelInset.x+10;
		// The text sits 10 px right of the inset and near its top; for example, an inset y of 50
		// and height of 110 gives 50+110/1.1=150.
		float scoreboardBG_height=scoreboardBG_GUITexture.pixelInset.y+scoreboardBG_GUITexture.pixelInset.height/1.1f;
		
		gameObject.GetComponent<GUIText>().material.color=text_color;
		
		Vector2 pixelOffset=gameObject.GetComponent<GUIText>().pixelOffset;
		pixelOffset.x=scoreboardBG_width;
		pixelOffset.y=scoreboardBG_height;
		gameObject.GetComponent<GUIText>().pixelOffset=pixelOffset;
		gameObject.GetComponent<GUIText>().fontSize=(int)(scoreboardBG_GUITexture.pixelInset.height/2);
	}
}
