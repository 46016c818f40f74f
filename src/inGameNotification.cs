/*
 * Recomputes a GUITexture every frame, centred horizontally near the screen top, so it follows
 * resolution changes. At 1920x1080 it is about 337x360 at x 792.
 */
using UnityEngine;

[System.Serializable]
public class inGameNotification : MonoBehaviour {
	
		void Update () {
		
		float IGN_width=Screen.width/5.7f;
		float IGN_height=Screen.height/3;
		float IGN_xPos=Screen.width/2-IGN_width/2;
		float IGN_yPos=Screen.height-IGN_height*1.12f;
		float IGN_zPos=IGN_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=IGN_zPos;
		pixelInset.y=IGN_yPos;
		pixelInset.width=IGN_width;
		pixelInset.height=IGN_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
}
