/*
 * Builds a pool with one inactive instance per structure prefab, each given StructureVisibility.
 * StructureToggle then takes free entries from structuresPool by index.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class StructureSpawn : MonoBehaviour
{
	public Transform[] structures;
	[HideInInspector]
	public Transform[] structuresPool;
	
	public virtual void Start ()
	{
		for(int i = 0; i < structures.Length;i++)
		{ 
			Transform instantiation = (Transform)Instantiate(structures[i], transform.position, Quaternion.identity);
			instantiation.gameObject.AddComponent<StructureVisibility>();
			structuresPool[i] = instantiation;
			instantiation.gameObject.active = false; // Deactivate the pooled instance.
		}
	}
	
	/// <summary>
	/// Start writes into structuresPool by index, so this allocation, sized to structures, must
	/// happen before Start.
	/// </summary>
	public virtual void Main ()
	{
		structuresPool = new Transform[structures.Length];
	}
}
