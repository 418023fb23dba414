// Stand-in for UnityEngine.Gradient.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Empty here, unlike Unity's Gradient, which has colour and alpha keys and Evaluate.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.Fields)]
    public class Gradient
    {
    }
}
