/*
 * Remembers the time scale current at start; the icon styles and the paused flag are set only from
 * the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause_Play : MonoBehaviour
{
	public GUIStyle pauseIcon;

	public GUIStyle playIcon;

	public GUIStyle quitIcon;

	public GUIStyle pausedLabelStyle;

	public bool paused;

	private float currentTimeScale;

	private Vector2 pauseIcon_pos;

	private Vector2 pauseIcon_size;

	private Vector2 icons_size;

	private Vector2 playIcon_pos;

	private Vector2 quitIcon_pos;

	public virtual void Start()
	{
		currentTimeScale = Time.timeScale;
	}
}
