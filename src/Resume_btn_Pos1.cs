/*
 * Sizes this GUITexture as a button ending at the horizontal screen centre. Each frame while the
 * texture is enabled, a new touch inside it clears isGamePaused on the pauseBtn_Pos component of
 * the object tagged Pause_Btn.
 */
using UnityEngine;

[System.Serializable]
public class Resume_btn_Pos1 : MonoBehaviour {

	Rect dashboardBtn_rect;
	float dashboardBtn_xPos;
	float dashboardBtn_yPos;
	float dashboardBtn_width;
	float dashboardBtn_height;
		
	void Start () {
		
		
		float resume_btn_width=Screen.width/3;
		float resume_btn_height=Screen.height/10;
		// The button's right edge falls on the centre line: at 1920 px width it is 640 wide and
		// starts at x 320.
		float resume_btn_xPos=Screen.width/2-resume_btn_width;
		float resume_btn_yPos=Screen.height/2;
		float resume_btn_zPos=resume_btn_xPos;
		
		Rect pixelInset=gameObject.GetComponent<GUITexture>().pixelInset;
		pixelInset.x=resume_btn_zPos;
		pixelInset.y=resume_btn_yPos;
		pixelInset.width=resume_btn_width;
		pixelInset.height=resume_btn_height;
		gameObject.GetComponent<GUITexture>().pixelInset=pixelInset;
	}
	
	void Update () {

		bool enabled = true;

		// The rect is rebuilt from the live inset every frame, so touches still match after any
		// later inset change.
		dashboardBtn_xPos=gameObject.GetComponent<GUITexture>().pixelInset.x;
		dashboardBtn_yPos=gameObject.GetComponent<GUITexture>().pixelInset.y;
		dashboardBtn_width=gameObject.GetComponent<GUITexture>().pixelInset.width;
		dashboardBtn_height=gameObject.GetComponent<GUITexture>().pixelInset.height;
		dashboardBtn_rect=new Rect(dashboardBtn_xPos,dashboardBtn_yPos,dashboardBtn_width,dashboardBtn_height);

		if (gameObject.GetComponent<GUITexture>().enabled==enabled){
		if (Input.touchCount>0 && dashboardBtn_rect.Contains(Input.GetTouch(0).position)){
		if (Input.GetTouch(0).phase==TouchPhase.Began) {
				
					((pauseBtn_Pos)GameObject.FindWithTag("Pause_Btn").GetComponent("pauseBtn_Pos")).isGamePaused=false;
						}
					}
				}
			}
		}
