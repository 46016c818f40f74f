/*
 * Draws skid marks and plays a screech for this wheel. Each frame, Update reads the ground hit of
 * the WheelCollider on this object, and when sideways slip passes the wheel's threshold it calls
 * SkidMesh. SkidMesh builds a new quad object and a sound child, each with SkidmarkDestroy. The
 * skidding flag and verticeHolder carry one quad's far edge to the next, so a continuing skid
 * draws an unbroken strip.
 */
using UnityEngine;

[System.Serializable]
public class RivalMatSkidMesh : MonoBehaviour {
	public AudioClip tireScreechSFX;
	private float tireWidth;
	public Material skidMaterial;
	/// <summary>
	/// Zero means the next quad starts a new strip. SkidMesh sets it to 2, and Update resets it
	/// whenever the wheel leaves the ground or slip falls back.
	/// </summary>
	private int skidding;
	/// <summary>
	/// The far edge (vertices 2 and 3) of the last quad, which the next quad uses as its near edge.
	/// </summary>
	private Vector3[] verticeHolder = new Vector3[2];
	public bool isFrontWheel;
	public RivalMatSkidMesh() {
		tireWidth = 0.1f;
	}
	public virtual void  Update (){
		WheelHit hit = new WheelHit();

		if ( ( (WheelCollider)GetComponent(typeof(WheelCollider))).GetGroundHit(out hit) ){
			if (isFrontWheel){
				// Front wheels need more slip to mark (8.5) than rear wheels (4.5).
				if (Mathf.Abs(hit.sidewaysSlip) > 8.5f){
					SkidMesh(hit.point);
				} else{
					skidding = 0;
				}
			} else{
				if (Mathf.Abs(hit.sidewaysSlip) > 4.5f){
					SkidMesh(hit.point);
				} else{
					skidding = 0;
				}
			}
		} else{
			skidding = 0;
		}
	}
	public virtual void  SkidMesh ( Vector3 hit  ){
		// A new object is made on every call, so a skid lasting many frames leaves one quad object
		// per frame.
		GameObject obj = new GameObject("skidObject");
		obj.isStatic = true;
		obj.gameObject.layer = 14;

		GameObject gO_AudioSource = new GameObject("skidSound");
		gO_AudioSource.transform.position = transform.TransformPoint(Vector3.forward);
		gO_AudioSource.transform.parent = transform;
		AudioSource aS = null;

		if (!gO_AudioSource.GetComponent(typeof(AudioSource))){
			aS = (AudioSource) gO_AudioSource.AddComponent(typeof(AudioSource));
		}

		aS.audio.clip = tireScreechSFX;
		aS.audio.loop = false;
		aS.audio.volume = 0.02f;
		aS.audio.playOnAwake = false;
		aS.audio.Play();
		aS.audio.rolloffMode = AudioRolloffMode.Linear;
		MeshFilter filter = null;

		if (!obj.GetComponent(typeof(MeshFilter))){
			filter = (MeshFilter) obj.AddComponent(typeof(MeshFilter));
		}

		MeshRenderer renderer = null;

		if (!obj.GetComponent(typeof(MeshRenderer))){
			renderer = (MeshRenderer) obj.AddComponent(typeof(MeshRenderer));
		}
		
		renderer.castShadows = false;
		renderer.receiveShadows = false;
		Mesh mesh = new Mesh();
		mesh.Clear();
		Vector3[] vertices = null;
		vertices = new Vector3[4];
		int[] tri = null;
		tri = new int[6];
		Vector2[] uvs = null;
		uvs = new Vector2[vertices.Length];
		// In degrees, as Quaternion.Euler takes them.
		float wheelAngleX = transform.localEulerAngles.x;
		float wheelAngleY = transform.localEulerAngles.y;
		float wheelAngleZ = transform.localEulerAngles.z;
		Vector3 animLength = transform.TransformPoint(Vector3.forward) * 4;

		// A new strip is a 0.2-wide quad (tireWidth each side), running from -0.1 to 0.01 along
		// the wheel's rotated forward axis. It is raised 0.01 above the contact point and shifted
		// 1.5 along world forward.
		if (skidding <= 0){
			vertices[0] = hit + Quaternion.Euler(wheelAngleX, wheelAngleY, wheelAngleZ) * new Vector3(tireWidth, 0.01f, -0.1f) + Vector3.forward * 1.5f;
			vertices[1] = hit + Quaternion.Euler(wheelAngleX, wheelAngleY, wheelAngleZ) * new Vector3(-tireWidth, 0.01f, -0.1f) + Vector3.forward * 1.5f;
			vertices[2] = hit + Quaternion.Euler(wheelAngleX, wheelAngleY, wheelAngleZ) * new Vector3(-tireWidth, 0.01f, 0.01f) + Vector3.forward * 1.5f;
			vertices[3] = hit + Quaternion.Euler(wheelAngleX, wheelAngleY, wheelAngleZ) * new Vector3(tireWidth, 0.01f, 0.01f) + Vector3.forward * 1.5f;
			verticeHolder[0] = vertices[2];
			verticeHolder[1] = vertices[3];
			skidding = 2;
		} else{
			// The saved edge is put back in swapped order, giving the same +, -, -, + corner
			// layout as a fresh quad so its triangles face the same way.
			vertices[0] = verticeHolder[1];
			vertices[1] = verticeHolder[0];
			vertices[2] = hit + Quaternion.Euler(wheelAngleX, wheelAngleY, wheelAngleZ) * new Vector3(-tireWidth, 0.01f, 0.01f) + Vector3.forward * 1.5f;
			vertices[3] = hit + Quaternion.Euler(wheelAngleX, wheelAngleY, wheelAngleZ) * new Vector3(tireWidth, 0.01f, 0.01f) + Vector3.forward * 1.5f;
			verticeHolder[0] = vertices[2];
			verticeHolder[1] = vertices[3];
		}
		
		// The UVs come from world x and z, so the texture tiles across the ground instead of
		// stretching over each quad.
		uvs[0] = new Vector2(vertices[0].x, vertices[0].z);
		uvs[1] = new Vector2(vertices[1].x, vertices[1].z);
		uvs[2] = new Vector2(vertices[2].x, vertices[2].z);
		uvs[3] = new Vector2(vertices[3].x, vertices[3].z);
		// The two triangles 0-1-2 and 2-3-0 together cover the quad.
		tri = new int[]{0, 1, 2, 2, 3, 0};
		mesh.vertices = vertices;
		mesh.uv = uvs;
		mesh.triangles = tri;
		renderer.material = skidMaterial;
		// Reading renderer.material gives this renderer its own copy, so halving the alpha leaves
		// skidMaterial unchanged.
		Color skidColor = renderer.material.color;
		skidColor.a = 0.5f;
		renderer.material.color = skidColor;
		mesh.RecalculateNormals();
		filter.mesh = mesh;

		if (!obj.GetComponent(typeof(SkidmarkDestroy))){
			obj.AddComponent(typeof(SkidmarkDestroy));
		}

		if (!gO_AudioSource.GetComponent(typeof(SkidmarkDestroy))){
			gO_AudioSource.AddComponent(typeof(SkidmarkDestroy));
		}
	}
	public virtual void  Main (){
		verticeHolder = new Vector3[2];
	}
}
