/*
 * Holds a glow texture reference; its OnGUI draws nothing.
 */
using UnityEngine;

[System.Serializable]
public class HUD : MonoBehaviour {
	
	//Shader Variables
	public Texture ss_glow_texture;
	
	public void OnGUI()
	{		
	}
}
