using UnityEngine;

[System.Serializable]
public class GravelAudio : MonoBehaviour {
	
	public GameObject newGravelAudio;
	public Transform playerAudioPosition;
	public AudioClip gravelAudioClip;
	public AudioSource gravelAudio;
	public LayerMask gravelRaycast_LM=0;
	
	public void  Start (){
		
		//Instantiate audio game obj
		newGravelAudio = new GameObject("Gravel Audio");
		newGravelAudio.tag = "GravelAudio";
		//Attach this game obj to player, increase forward by 1
		newGravelAudio.transform.parent = playerAudioPosition;
		newGravelAudio.transform.position = playerAudioPosition.TransformPoint(Vector3.forward);
		//Attach audio comp to game obj
		gravelAudio = (AudioSource) newGravelAudio.AddComponent(typeof(AudioSource));
		gravelAudio.clip = gravelAudioClip;
		gravelAudio.volume = 0.2f;
		gravelAudio.playOnAwake = false;
		gravelAudio.loop = true;
		
	}
	
	public void  Update (){
		
	//Raycast to detect if wheels dragging over gravel we use layer mask to determine if on gravel or not
	if(Physics.Raycast(transform.position, -Vector3.up, 10,gravelRaycast_LM.value)){
		
		//Use wheel rpm to increase or decrease audio pitch
		gravelAudio.pitch = (GetComponent(typeof(WheelCollider)) as WheelCollider).rpm * 0.001f;
		//If audio is not already playing but we have the audioclip to play then play!
		if(!gravelAudio.isPlaying){
		gravelAudio.Play();}
	//If raycast hits nothing, stop playing audio	
	}else{
		gravelAudio.Stop();
	}
	
	}
	
}
