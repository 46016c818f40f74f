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
		{
			// A skid mark's own mesh and material go with it.
			MeshFilter meshFilter = GetComponent(typeof(MeshFilter)) as MeshFilter;
			if (meshFilter)
			{
				Destroy(meshFilter.mesh);
				Destroy(renderer.material);
			}
			Destroy(gameObject);
		}
		else
			skidmarkLifeSpan += Time.deltaTime;
	}
}
