/*
 * In Start, builds a new object named Distance Text on layer 15. It gets a TextMesh showing a
 * fixed title in the assigned font at size 12, and a red MeshRenderer with shadows off.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Display : MonoBehaviour {
	
	public Font distanceTextFont;
	
	public void  Start (){
		
		//Instantiate new text object
		GameObject distText = new GameObject("Distance Text");
		distText.layer = 15; //UI Layer
		//Attach text mesh to text
		TextMesh displayText = (TextMesh) distText.AddComponent(typeof(TextMesh));
		displayText.text = "Matatu Mania";
		displayText.font =  distanceTextFont;
		displayText.fontSize = 12 ;
		
		var distTextRenderer = (MeshRenderer) distText.AddComponent(typeof(MeshRenderer));
		distTextRenderer.receiveShadows = false;
		distTextRenderer.castShadows = false; 
		distTextRenderer.material.color = Color.red;
	}
}
