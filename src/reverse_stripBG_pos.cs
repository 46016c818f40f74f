/*
 * Places this GUITexture once at Start as a 6.5 px high strip 18 px from the left, with its width
 * and height above the bottom scaling with screen height. At a screen height of 1080 it is 144
 * wide at y 180.
 */
using UnityEngine;

[System.Serializable]
public class Reverse_StripBG_Pos : MonoBehaviour {

	void Start(){
		
		float reverseStrip_width=Screen.height/7.5f;
		float reverseStrip_height=6.5f;
		float reverseStrip_xPos=18;
		float reverseStrip_yPos=Screen.height/6;
		float reverseStrip_zPos=reverseStrip_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=reverseStrip_zPos;
		pixelInset.y=reverseStrip_yPos;
		pixelInset.width=reverseStrip_width;
		pixelInset.height=reverseStrip_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
}
