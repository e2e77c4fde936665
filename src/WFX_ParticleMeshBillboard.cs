/*
 * Keeps a particle mesh facing the camera. Awake swaps in a copy of the renderer's mesh and caches
 * its original vertices. Before each camera renders it, every vertex is turned to the camera's
 * orientation and then by the inverse of this object's rotation, so the object's own rotation is
 * cancelled when it is drawn.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
    Mesh mesh;

    Vector3[] vertices;
    Vector3[] rvertices;

    void Awake()
    {
        // Editing this copy leaves the original mesh asset unchanged.
        mesh = (Mesh) GameObject.Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
        GetComponent<ParticleSystemRenderer>().mesh = mesh;

        vertices = new Vector3[mesh.vertices.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = mesh.vertices[i];
        }
        rvertices = new Vector3[vertices.Length];
    }

    void OnWillRenderObject()
    {
        if (mesh == null || Camera.current == null)
            return;

        Quaternion facingRotation = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion invRotation = Quaternion.Inverse(transform.rotation);

        for (int i = 0; i < rvertices.Length; i++)
        {
            rvertices[i] = facingRotation * vertices[i];
            rvertices[i] = invRotation * rvertices[i];
        }
        mesh.vertices = rvertices;
    }
}
