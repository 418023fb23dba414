// Stand-in for Gradient2 of the Unity UI Extensions package, in the namespace the project imports it
// from (`using UI.Extensions;`): keeps the gradient; no mesh is coloured.
using UnityEngine;
using UnityEngine.UI;

namespace UI.Extensions
{
    public class Gradient2 : BaseMeshEffect
    {
        public Gradient EffectGradient = new Gradient();
    }
}
