/*
 * On Start, gives the MeshRenderer a material chosen at random from Materials, leaving the
 * renderer untouched when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    public class MaterialRandomizer : MonoBehaviour
    {
        public List<Material> Materials;

        private MeshRenderer meshRenderer;

        private void Start()
        {
            meshRenderer = gameObject.GetComponent<MeshRenderer>();
            if (Materials.Count > 0)
                meshRenderer.material = Materials [Random.Range(0, Materials.Count)];
        }
    }
}
