/*
 * Sizes and places this object's GUITexture background once, in Start, from the screen size: with
 * integer division a 1280x720 screen gives a 213x40 inset at x 20, y 564.
 */
using UnityEngine;

[System.Serializable]
public class Cash_bg_Pos : MonoBehaviour {
	
	public void  Start (){
		
		//Position & Size of Background
		var bg_size_x = Screen.width / 6;
		var bg_size_y = Screen.height / 18;
		var bg_pos_x = 20;
		var bg_pos_y = Screen.height - bg_size_y* 3.9f;
			
		Rect bgInset = (gameObject.GetComponent(typeof(GUITexture)) as GUITexture).pixelInset;
		//Position of background
		bgInset.x = bg_pos_x;
		bgInset.y = bg_pos_y;
		//Size of Background
		bgInset.width = bg_size_x;
		bgInset.height = bg_size_y;
		(gameObject.GetComponent(typeof(GUITexture)) as GUITexture).pixelInset = bgInset;
	}
}
