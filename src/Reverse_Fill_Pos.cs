/*
 * Places this GUITexture once at Start as a 6.5 px high bar 18 px from the left edge, with its
 * width and height above the bottom both scaling with screen height.
 */
using UnityEngine;

[System.Serializable]
public class Reverse_Fill_Pos : MonoBehaviour {

		float texture_width;
		[HideInInspector]
		public float fill_amount;
		float max_width;

		void Start(){

		texture_width=Screen.height/7.5f;
		float texture_height=6.5f;
		float xPos=18;
		float yPos=Screen.height/5.98f;
		float zPos=xPos;

		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=zPos;
		pixelInset.y=yPos;
		pixelInset.width=texture_width;
		pixelInset.height=texture_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
}
