/*
 * Draws a top-right EXIT GAME button, sized from the screen height, that quits the application
 * when pressed.
 */
using UnityEngine;

[System.Serializable]
public class Quit_Game : MonoBehaviour {
	
	public GUIStyle quitButton_style;
	
	public void OnGUI() {
		
		// A 720-high screen gives a 144x75.8 button with font size 25, ending 28.8 pixels from the
		// right edge.
		Vector2 button_size = new Vector2(Screen.height / 5, Screen.height / 9.5f);
		Vector2 button_pos = new Vector2 (Screen.width - button_size.x *1.2f, 0);
		Rect button_rect = new Rect(button_pos.x, button_pos.y, button_size.x, button_size.y); 
		
		quitButton_style.fontSize = (int) ((button_size.y) / 3);
		
		if(GUI.Button(button_rect, "EXIT GAME", quitButton_style)){
			//Quit game
			Application.Quit();
		}
	}
}
