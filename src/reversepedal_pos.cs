/*
 * Places this GUITexture once at Start as a square whose side is screen height divided by 7.5,
 * which is 144 at a screen height of 1080. It sits fixed at 18 px from the left and 11 px up.
 */
using UnityEngine;

[System.Serializable]
public class ReversePedal_Pos : MonoBehaviour {

	void Start(){

		float reversePedal_width=Screen.height/7.5f;
		float reversePedal_height=Screen.height/7.5f;
		float reversePedal_xPos=18;
		float reversePedal_yPos=11;
		float reversePedal_zPos=reversePedal_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=reversePedal_zPos;
		pixelInset.y=reversePedal_yPos;
		pixelInset.width=reversePedal_width;
		pixelInset.height=reversePedal_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
}
