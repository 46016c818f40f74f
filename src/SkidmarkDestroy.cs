using UnityEngine;

[System.Serializable]
public class SkidmarkDestroy : MonoBehaviour {
	
	private float skidmarkLifeSpan;
	
	/// <summary>
	/// Adds deltaTime each physics step and destroys the object once about one second has
	/// accumulated.
	/// </summary>
	public void FixedUpdate () 
	{
		if (skidmarkLifeSpan >= 1)
			Destroy(gameObject);
		else
			skidmarkLifeSpan += Time.deltaTime;
	}
}
