/*
 * Merges the meshes found on this object and its children into one new mesh on Awake. Every source
 * object is deactivated, the merged mesh goes into this object's MeshFilter, and the renderer
 * takes the material of the first filter found.
 */
using UnityEngine;

namespace ChooChoo
{
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public class MeshCombiner : MonoBehaviour
    {
        MeshFilter combinedMeshFilter;

        MeshRenderer meshRenderer;

        void Awake()
        {
            meshRenderer = gameObject.GetComponent<MeshRenderer>();

            MeshFilter [] meshFilters = GetComponentsInChildren<MeshFilter>();
            CombineInstance [] CI = new CombineInstance [meshFilters.Length];

            for (int i = 0; i < meshFilters.Length; i++)
            {
                CI [i].mesh = meshFilters [i].sharedMesh;
                // Bakes each part's placement relative to this object into the merged mesh, so the
                // parts keep their placement once hidden.
                CI [i].transform = transform.worldToLocalMatrix * meshFilters [i].transform.localToWorldMatrix;
                meshFilters [i].gameObject.SetActive(false);
            }
            
            combinedMeshFilter = gameObject.GetComponent<MeshFilter>();
            
            combinedMeshFilter.mesh = new Mesh();

            combinedMeshFilter.mesh.CombineMeshes(CI);
            // Only one material is kept, so every merged part renders with it.
            meshRenderer.material = meshFilters [0].gameObject.GetComponent<MeshRenderer>().material;

            // GetComponentsInChildren includes this object's own MeshFilter, which the loop
            // deactivates, so the object is switched back on here.
            gameObject.SetActive(true);
        }
    }
}
