using UnityEngine;

[System.Serializable]
public class Cash_Pos : MonoBehaviour {
	
	private GUIText  points_GUIText;
	private Color text_color;
	
	public void  Start (){
		
		//Attach text comp to text gui
		points_GUIText = GameObject.FindWithTag("Points").GetComponent(typeof(GUIText)) as GUIText;
		text_color = new Color(1,1,1,1);
		
		//Size & Pos of Text
		var text_pos_x = 30;
		// pixelOffset y counts from the bottom, so this is about 84% of the screen height.
		var text_pos_y = Screen.height/1.19f;
		
		//Set text color to white
		(gameObject.GetComponent(typeof(GUIText)) as GUIText).material.color = text_color;
		//Position of text
		Vector2 textOffset = (gameObject.GetComponent(typeof(GUIText)) as GUIText).pixelOffset;
		textOffset.x = text_pos_x;
		textOffset.y = text_pos_y;
		(gameObject.GetComponent(typeof(GUIText)) as GUIText).pixelOffset = textOffset;
		//Size of text
		(gameObject.GetComponent(typeof(GUIText)) as GUIText).fontSize = Screen.height /  32;
	}
}
