// Stand-in for Gradient2 of the Unity UI Extensions package: keeps the gradient; no mesh is coloured.
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    public class Gradient2 : BaseMeshEffect
    {
        public Gradient EffectGradient = new Gradient();
    }
}
