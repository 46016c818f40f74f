/*
 * Leaves skid marks and screech sounds behind a wheel. Each fixed step, FixedUpdate reads the
 * WheelCollider's ground contact. If the sideways slip is above 4.5 on a front wheel or 2.5 on a
 * rear wheel, and no gravel is found within 5 units below, it calls SkidMesh with the contact
 * point. SkidMesh adds one quad to the mark, joining it to the last quad's trailing edge while a
 * skid lasts, and a new quad starts whenever the skidding state has been reset. Each mark and
 * sound object gets SkidmarkDestroy, which removes it once its accumulated time reaches 1.
 */
using UnityEngine;
[System.Serializable]
public class SkidMeshCreator : MonoBehaviour
{
       public Transform   playerAudioPosition;
       public AudioClip   tireScreechSFX;
       /// <summary>
       /// Half the mark's width: the quad spans from -0.1 to +0.1 across the wheel's local x.
       /// </summary>
       private float      tireWidth = 0.1f;
       public Material    rubberMaterial;
       /// <summary>
       /// Zero means the next quad starts a new strip; SkidMesh sets it to 2 while a strip is
       /// running.
       /// </summary>
       private int        skidding = 0;
       /// <summary>
       /// Holds the two trailing vertices of the last quad, and Main allocates it, so Main must run
       /// before SkidMesh stores into it.
       /// </summary>
       private Vector3[]  verticeHolder;
       public bool        isFrontWheel = false;
	   public LayerMask   gravelLayerMask;
	   // checks if you're skidding
	   public void FixedUpdate ()
	{	
		WheelHit myHit = new WheelHit();
		// The wheel must be touching the ground; in the air, skidding resets so the next mark
		// starts fresh.
		if ((this.GetComponent(typeof(WheelCollider)) as WheelCollider).GetGroundHit(out myHit)) 
			
		{
			Vector3 vector3 = transform.TransformPoint(Vector3.one);
			//FRONT WHEEL
			if (isFrontWheel)
			{
				//check for proper skid
				if ((Mathf.Abs(myHit.sidewaysSlip) <= 4.5f))
				{
					skidding = 0 ;
				}
				else
				{
					float fromHeight = 5;
					// A gravel collider within 5 units below blocks the mark, so skids on gravel
					// make no mark or screech.
					if (!Physics.Raycast(vector3, -Vector3.up, fromHeight, gravelLayerMask)) 
					{
						SkidMesh(myHit.point);
					}
				}
			}
			
			//BACK WHEEL
			else
			{
				// Rear wheels mark at a lower slip than front wheels; a slip of 3 marks from the
				// rear but not from the front.
				if (Mathf.Abs(myHit.sidewaysSlip) <= 2.5f)
				{						
					skidding = 0 ;
				}
				else
				{
					float fromHeight2 = 5;
					if (!Physics.Raycast(vector3, -Vector3.up, fromHeight2, gravelLayerMask)) 
					{
						SkidMesh(myHit.point);
					}
				}
			}
		}			
		else
			skidding = 0;
	}
	
	//CREATE SKIDMARK
	public void SkidMesh (Vector3 hit)
	{
		GameObject newSkid = new GameObject("skidObject");
		     newSkid.isStatic = true;
        // Every skid quad is its own static object on layer 14.
        newSkid.gameObject.layer = 14;
        
		GameObject newSound = new GameObject("skidSound");
		     newSound.isStatic = true;
		     // The sound object is parented to playerAudioPosition, so the screech plays from the
		     // car, not from the road.
		     newSound.transform.position = playerAudioPosition.transform.TransformPoint(Vector3.one);
		 
		     newSound.transform.parent = playerAudioPosition;
		
		AudioSource NewSkidSound = null;
		// A new GameObject has no AudioSource, so the add always runs and NewSkidSound is set
		// before the lines below use it.
		if (!(newSound.GetComponent(typeof(AudioSource)) as AudioSource))
			NewSkidSound = newSound.AddComponent(typeof(AudioSource)) as AudioSource;
			NewSkidSound.audio.clip = tireScreechSFX;
		 	NewSkidSound.audio.loop = false ;
			NewSkidSound.audio.volume = 0.02f;
			NewSkidSound.audio.playOnAwake = false ;
			NewSkidSound.audio.Play(); 
			NewSkidSound.audio.rolloffMode = AudioRolloffMode.Linear;
		
		MeshFilter meshFilter = null;
		if (!(newSkid.GetComponent(typeof(MeshFilter)) as MeshFilter))
			meshFilter = newSkid.AddComponent(typeof(MeshFilter)) as MeshFilter;
		     
		MeshRenderer skidmarkRenderer = null;
		if (!(newSkid.GetComponent(typeof(MeshRenderer)) as MeshRenderer))
			skidmarkRenderer = newSkid.AddComponent(typeof(MeshRenderer)) as MeshRenderer;
		     skidmarkRenderer.castShadows = false;
		     skidmarkRenderer.receiveShadows = false ;
		Mesh mesh = new Mesh();
		
		Vector3[] vertices = null;
		     vertices = new Vector3[4];
		
		int[] triangles = null;
		     triangles = new int[6];
		
		Vector2[] nuv = null;
		     nuv = new Vector2 [vertices.Length];
		
		
		float Xvalue = this.transform.localEulerAngles.x;
		float Yvalue = this.transform.localEulerAngles.y;
		float Zvalue = this.transform.localEulerAngles.z;
		
		Vector3 extendTread = transform.TransformPoint(Vector3.forward) * 4;
		
		// A new strip builds a full quad from the contact point, rotated by the wheel's local
		// angles and pushed along world +z by speed × 0.037; at 20 m/s that is 0.74 units.
		if (skidding <= 0)
		{
			vertices[0] = hit + Quaternion.Euler(Xvalue, Yvalue, Zvalue) * 
				new Vector3(tireWidth, 0.01f, -0.1f) + 
				Vector3.forward * (this.transform.parent.rigidbody.velocity.magnitude * 0.037f);
			vertices[1] = hit + Quaternion.Euler(Xvalue, Yvalue, Zvalue) * 
				new Vector3(-tireWidth, 0.01f, -0.1f) +
				Vector3.forward * (this.transform.parent.rigidbody.velocity.magnitude * 0.037f);
			vertices[2] = hit + Quaternion.Euler(Xvalue, Yvalue, Zvalue) * 
				new Vector3(-tireWidth, 0.01f, 0.01f) +
				Vector3.forward * (this.transform.parent.rigidbody.velocity.magnitude * 0.037f);
			vertices[3] = hit + Quaternion.Euler(Xvalue, Yvalue, Zvalue) * 
				new Vector3(tireWidth, 0.01f, 0.01f) +
				Vector3.forward * (this.transform.parent.rigidbody.velocity.magnitude * 0.037f);
		
			// The leading edge, vertices 2 and 3, becomes the next quad's starting edge.
			verticeHolder[0] = vertices[2];
			verticeHolder[1] = vertices[3];
			skidding = 2 ;
		}
		
		else
		{
			// A continuing strip reuses the last edge in swapped order, so the winding stays the
			// same and the quads meet without a gap.
			vertices[0] = verticeHolder[1];
			vertices[1] = verticeHolder[0];
			vertices[2] = hit + Quaternion.Euler(Xvalue, Yvalue, Zvalue) * 
				new Vector3(-tireWidth, 0.01f, 0.01f) +
				Vector3.forward * (this.transform.parent.rigidbody.velocity.magnitude * 0.037f);
			vertices[3] = hit + Quaternion.Euler(Xvalue, Yvalue, Zvalue) * 
				new Vector3(tireWidth, 0.01f, 0.01f) +
				Vector3.forward * (this.transform.parent.rigidbody.velocity.magnitude * 0.037f);
			
			verticeHolder[0] = vertices[2];
			verticeHolder[1] = vertices[3];
		}
		
		
		
		// UVs come from world x and z, so the material tiles evenly along the mark however the
		// quads are laid out.
		nuv[0] = new Vector2(vertices[0].x, vertices[0].z);
		nuv[1] = new Vector2(vertices[1].x, vertices[1].z);
		nuv[2] = new Vector2(vertices[2].x, vertices[2].z);
		nuv[3] = new Vector2(vertices[3].x, vertices[3].z);
		
		// Two triangles, 0-1-2 and 2-3-0, cover the quad.
		triangles = new int[] { 0, 1, 2, 2, 3, 0 };
		
		// Setting the color through renderer.material changes this renderer's own copy, so the 0.5
		// alpha does not change the shared rubberMaterial.
		skidmarkRenderer.material = rubberMaterial;
		Color skidColor = skidmarkRenderer.material.color;
		skidColor.a = 0.5f;
		skidmarkRenderer.material.color = skidColor;
		
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = nuv;
		mesh.RecalculateNormals();
		meshFilter.mesh = mesh;
		
		// Both new objects get SkidmarkDestroy, so marks and sounds are removed after a set time
		// and do not pile up.
		if (!(newSkid.GetComponent(typeof(SkidmarkDestroy)) as SkidmarkDestroy))
			newSkid.AddComponent(typeof(SkidmarkDestroy)) ;
		if (!(newSound.GetComponent(typeof(SkidmarkDestroy)) as SkidmarkDestroy))
			newSound.AddComponent(typeof(SkidmarkDestroy)) ;
	}
	
	public void Main () 
	{
		// Two slots, one for each vertex of the trailing edge.
		verticeHolder = new Vector3[2];
	}
	
}
