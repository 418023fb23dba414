using System.Collections.Generic;
using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// A block's object source; EnvironmentManager wraps each one found in its children in a Spawner.
    /// </summary>
    public interface IFactory
    {
        List<ObjectToSpawn> GetObjects(BlockPreset blockPreset, Transform parent);
    }

    public interface ITurnable
    {
        void TurnLeft();
        void TurnRight();
    }
}
