/*
 * Recomputes a GUITexture every frame, 18 px from the left, with its size and height above the
 * bottom scaling with screen height. At a screen height of 1080 it is 144x120 at y 240.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCam_Pos : MonoBehaviour {
	
	void Update () {
	
		float playerCam_width=Screen.height/7.5f;
		float playerCam_height=Screen.height/9;
		float playerCam_xPos=18;
		float playerCam_yPos=Screen.height/4.5f;
		float playerCam_zPos=playerCam_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=playerCam_zPos;
		pixelInset.y=playerCam_yPos;
		pixelInset.width=playerCam_width;
		pixelInset.height=playerCam_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
}
