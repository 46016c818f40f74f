/*
 * Builds one quad mesh that follows a target transform. Start attaches a MeshFilter, a
 * MeshRenderer and an empty Mesh, and Main sizes the vertex and UV arrays from positions. Update
 * then rewrites the four vertices, their UVs and the two triangles every frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MeshCreatorTest : MonoBehaviour
{
    public Vector3[] positions;
    private Vector3[] meshVertices;
    private Vector2[] meshUV;
    private int[] meshTriangles;
    public Transform targetTransform;
    private MeshFilter meshFilter;
    private MeshRenderer meshRenderer;
    private Mesh mesh;

    public virtual void Start()
    {
        this.meshFilter = (MeshFilter) this.gameObject.AddComponent(typeof(MeshFilter));
        this.meshRenderer = (MeshRenderer) this.gameObject.AddComponent(typeof(MeshRenderer));
        this.mesh = new Mesh();
        this.meshFilter.mesh = this.mesh;
    }

    public virtual void Update()
    {
        // Each corner is its offset from positions, placed at the target plus 1.2 units along
        // world forward. Indices 0 to 3 are written, so positions needs at least four entries.
        this.meshVertices[0] = this.positions[0] + this.targetTransform.position + (Vector3.forward * 1.2f);
        this.meshVertices[1] = this.positions[1] + this.targetTransform.position + (Vector3.forward * 1.2f);
        this.meshVertices[2] = this.positions[2] + this.targetTransform.position + (Vector3.forward * 1.2f);
        this.meshVertices[3] = this.positions[3] + this.targetTransform.position + (Vector3.forward * 1.2f);
        // The UVs are the world x and z of each corner, so the texture stays fixed in world space
        // while the quad moves across it.
        this.meshUV[0] = new Vector2(this.meshVertices[0].x, this.meshVertices[0].z);
        this.meshUV[1] = new Vector2(this.meshVertices[1].x, this.meshVertices[1].z);
        this.meshUV[2] = new Vector2(this.meshVertices[2].x, this.meshVertices[2].z);
        this.meshUV[3] = new Vector2(this.meshVertices[3].x, this.meshVertices[3].z);
        // Triangles 0,1,2 and 2,3,0 split the quad along the 0 to 2 diagonal. Vertices are
        // assigned before triangles so that the indices refer to vertices that exist.
        this.meshTriangles = new int[] { 0, 1, 2, 2, 3, 0 };
        this.mesh.vertices = this.meshVertices;
        this.mesh.uv = this.meshUV;
        this.mesh.triangles = this.meshTriangles;
    }

    public virtual void Main()
    {
        // Update needs these arrays allocated here, one slot per position.
        this.meshVertices = new Vector3[Extensions.get_length(this.positions)];
        this.meshUV = new Vector2[Extensions.get_length(this.meshVertices)];
    }
}
