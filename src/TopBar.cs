using UnityEngine;

[System.Serializable]
public class TopBar : MonoBehaviour {
	
	public GUIStyle GUI_Style; 				//style for title bar
	[HideInInspector]
	public float titleBar_height; 					//height for titleBar
	public string topBarTitle; 					//What to write in title bar
	public Texture2D iconTexture; 					//Title bar texture
	[HideInInspector]
	public float yPos; 						//Y Position for window
	float counter; 
	
	public void  Start (){
		// -1 is SleepTimeout.NeverSleep.
		Screen.sleepTimeout = -1; //Do not allow screen to turn off
	}
	
	public void  OnGUI (){
		
		// Higher depth draws behind; CrashGUI uses -5 to draw on top of this bar.
		GUI.depth = 5; //Set behind other GUIs
		
		yPos = 0; 
		float width = Screen.width; 			  // Window Width for Scores
		float height = Screen.height;          //Height of the background for Scores
		float titleBar_width = width;					 //Title bar width size
		// yPos and titleBar_height are public so other GUI can sit below the bar; e.g. a 720 px
		// height gives a 96 px bar.
		titleBar_height = height / 7.5f; 				 //Title bar height size
		float xPos = 0; 								 // Window xPos for Scores
		// e.g. a 1280 px width gives a font size of 51.
		GUI_Style.fontSize = (int)(width / 25); 			//Change font size for socre window
		
		//Set topBar Text or HopBar icon texture
		GUIContent topBarContent = new GUIContent(topBarTitle, iconTexture); 
		
		//<BG>
		GUI.Box(new Rect(xPos, yPos, titleBar_width, titleBar_height), topBarContent ,GUI_Style); //Display a box with text from the set parameters
		
	}
	
	
}
