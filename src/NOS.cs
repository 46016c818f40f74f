/*
 * Draws a NOS_Style square, a twelfth of the screen height on each side, at the left edge with its
 * top two squares above the bottom.
 */
using UnityEngine;

public class NOS : MonoBehaviour {
	
	public GUIStyle NOS_Style;
	
	private float currentDrag;
	
	void Start()
	{
		currentDrag = rigidbody.drag;
	}
	
	void OnGUI()
	{		
		float width = Screen.height / 12;
		float height = Screen.height / 12;
		
		float x = 15;
		float y = Screen.height - (height * 2);
		
		Rect NOS_Rect = new Rect(x, y, width, height);
		
		GUI.Label(NOS_Rect, string.Empty, NOS_Style); 
	}
}
