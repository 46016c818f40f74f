/*
 * Component whose Start and Main are empty, so it does nothing at run time.
 */
using UnityEngine;

[System.Serializable]
public class moneyBag_Barrier : MonoBehaviour {

	public virtual void Start (){
	
	}
	public virtual void Main () {}
}
