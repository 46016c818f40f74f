/*
 * Stores default settings in Start and keeps one looping radio object alive: whenever no object
 * tagged RivalMatRadio exists, Update creates one and starts it.
 */
using UnityEngine;

[System.Serializable]
public class Radio : MonoBehaviour {
	
	public AudioClip radioAudioClip;

	// Use this for initialization
	public void  Start (){
		//Set default vehicle handling
		if(PlayerPrefs.GetFloat("handling") < 0.01f){
			// Reached for any stored value under 0.01, so a saved zero and a missing key both get
			// the default; the two checks below work the same way.
			PlayerPrefs.SetFloat("handling", 1.5f);
		}
		//Set default effects volume
		if(PlayerPrefs.GetFloat("effects_volume") < 0.01f){
			PlayerPrefs.SetFloat("effects_volume", 0.7f);
		}
		//Set default soundTrack volume
		if(PlayerPrefs.GetFloat("soundTrack_volume") < 0.01f){
			PlayerPrefs.SetFloat("soundTrack_volume", 1.0f);
		}
	}
	
	public void Update (){
		if(!GameObject.FindWithTag("RivalMatRadio")){
			GameObject RivaMatRadio = new GameObject("Radio");
			RivaMatRadio.tag = "RivalMatRadio";
			AudioSource RivaMatAudio = (AudioSource) RivaMatRadio.AddComponent(typeof(AudioSource));
			RivaMatAudio.loop = true;
			RivaMatAudio.playOnAwake = false;
			RivaMatAudio.clip = radioAudioClip;
			// The volume is read only when the object is created.
			RivaMatAudio.volume = PlayerPrefs.GetFloat("soundTrack_volume");
			RivaMatAudio.Play();
		}
	}
}
