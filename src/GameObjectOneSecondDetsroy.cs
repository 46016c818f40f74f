/*
 * Adds up each frame's delta time and destroys its object once the total reaches 1.5 seconds.
 */
using UnityEngine;

[System.Serializable]
public class GameObjectOneSecondDetsroy : MonoBehaviour {
	
	float gameObjectLifeSpan ;
	
	public void  Update (){
	
	if(gameObjectLifeSpan >= 1.5f){
	Destroy(gameObject);
	gameObjectLifeSpan = 0;
	}else{
	gameObjectLifeSpan += Time.deltaTime;
	}
	}
}
