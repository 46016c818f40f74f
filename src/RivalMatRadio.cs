/*
 * Keeps one radio clip playing under this object. Whenever no object tagged RivalMatRadio exists
 * anywhere in the scene, it spawns a child that plays a random clip once, and AudioDestroy gets
 * the clip's length.
 */
using UnityEngine;

[System.Serializable]
public class RivalMatRadio : MonoBehaviour {
	public AudioClip[] radioAudioClip;
	public virtual void  Update (){
		if(GameObject.FindWithTag("RivalMatRadio") == null){
			// Integer Random.Range excludes its max, so any index from 0 to Length - 1 can be
			// picked.
			AudioClip auDMLeader = radioAudioClip[Random.Range(0, radioAudioClip.Length)];
			GameObject gO_AudioSource = new GameObject("Radio");
			gO_AudioSource.tag = "RivalMatRadio";
			gO_AudioSource.transform.position = transform.position;
			gO_AudioSource.transform.parent = transform;
			AudioSource aSM = (AudioSource) gO_AudioSource.AddComponent(typeof(AudioSource));
			aSM.loop = false;
			aSM.playOnAwake = false;
			aSM.clip = auDMLeader;
			aSM.Play();
			AudioDestroy destroyAudio = (AudioDestroy) gO_AudioSource.AddComponent(typeof(AudioDestroy));
			destroyAudio.timeLimit = auDMLeader.length;

		}
	}
	public virtual void  Main (){}
}
