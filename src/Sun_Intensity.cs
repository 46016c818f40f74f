/*
 * Component with empty Start, Update and Main methods, so it does nothing at run time.
 */
using UnityEngine;

[System.Serializable]
public class Sun_Intensity : MonoBehaviour {

	public virtual void Start (){}
	public virtual void Update (){
	
	}
	public virtual void Main () {}
}
