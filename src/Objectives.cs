/*
 * Draws the objective textures as a vertical stack of GUI boxes that a one-finger drag scrolls.
 * yPos holds the scroll position and is clamped on each move. Each OnGUI rebuilds the panel size
 * from the screen so the layout follows resolution changes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Objectives : MonoBehaviour
{
	public Texture[] objectives;

	public GUIStyle defaultGUIStyle;

	public GUIStyle objectiveTextStyle;

	private Vector2 defaultPos;

	private Vector2 defaultSize;

	private UnityScript.Lang.Array objectiveTexts;

	private float yPos;

	private int counter;

	public float speed;

	public Objectives()
	{
		objectiveTexts = new UnityScript.Lang.Array(new object[] { "Tilt Device to control the car", "Overtake other vehicles at close distance to earn more points", "Collect as much cash you as you can. Remember when you crash and restart the game you lose your money", "Avoid getting hit" });
		speed = 1.5f;
	}

	public virtual void Start()
	{
		// The start value equals the clamp's upper limit, so the list opens at its lowest allowed
		// position.
		yPos = Screen.height / 2.8f;
		defaultPos = new Vector2((float)15, (float)(Screen.height / 2));
	}

	public virtual void OnGUI()
	{
		// Negative depth draws these boxes above GUI that uses a higher depth.
		GUI.depth = -3;

		if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
				// Touch y grows upward while GUI y grows downward, so the negation makes the
				// panels follow the finger.
				yPos += -deltaPosition.y * speed;
				// Example: four 512-high textures give a lower limit of -(512*4/2.5) = -819.2. An
				// empty array throws here on a drag.
				yPos = Mathf.Clamp(yPos, -(objectives[0].height * Extensions.get_length(objectives) / 2.5f), Screen.height / 2.8f);
			}
		defaultSize = new Vector2(Screen.width / 1.22f, Screen.height / 1.2f);
		defaultPos = new Vector2(Screen.width * 0.104f, yPos);
		int counter;
		for (counter = 0; counter < Extensions.get_length(objectives); counter++) {
			defaultGUIStyle.normal.background = (Texture2D)objectives[counter];
			objectiveTextStyle.fontSize = (int)(defaultSize.x * 0.03f);
			// Panels sit 1.12 panel heights apart. At a screen height of 720, each box is 600 high
			// and the boxes repeat every 672.
			GUI.Box(new Rect(defaultPos.x, defaultPos.y + defaultSize.y * 1.12f * counter, defaultSize.x, defaultSize.y), string.Empty, defaultGUIStyle);
		}
	}
}
