/*
 * Draws one sheared "SETTINGS" title bar near the top of the screen on each GUI pass, sizing the
 * bar and its fonts from the screen size.
 */
using UnityEngine;

[System.Serializable]
public class Header : MonoBehaviour
{
	public GUIStyle GUI_Style;
	public GUIStyle GUIBackButton_Style;
	[HideInInspector]
	public float titleBar_height;
	[HideInInspector]
	public float yPos;
	private float counter;

	public virtual void OnGUI ()
	{
		
		GUI.depth = 0;
		yPos = 10;
		
		Matrix4x4 guiMatrix = Matrix4x4.identity;
		// Row 0 becomes (1, -0.2, 0, 0), so drawn x = x - 0.2·y and the bar slants, shifting
		// further left the lower it sits.
		guiMatrix.SetRow(0, new Vector4(1, -0.2f, 0, 0));
		GUI.matrix = guiMatrix;

		float _screenW = Screen.width;
		float _screenH = Screen.height;
		var containerWidth = _screenW - 40;
		titleBar_height = _screenH/8.5f;
		// This always comes out to 30, whatever the screen width.
		var barLeft_XPos = _screenW - _screenW + 30;
		var bar_width = containerWidth/1.12f;
		var padding = yPos * 1.5f;
		var backBtnSize = Mathf.Clamp(containerWidth/9.5f, 60, 80);
		var barTextSize = titleBar_height/1.5f;
	
		// The font is 60% of the bar height, which is one 8.5th of the screen height.
		GUI_Style.fontSize = (int)(titleBar_height * 0.6f);
		GUIBackButton_Style.fontSize = (int)(barTextSize * 0.6f);
		GUI.Box (new Rect(barLeft_XPos, yPos , containerWidth, titleBar_height), "SETTINGS", GUI_Style);
	}
}
