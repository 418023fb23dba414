// Stand-in for the UnityEngine.UI mesh effects (BaseMeshEffect): no mesh is built.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic => GetComponent<Graphic>();
    }
}
