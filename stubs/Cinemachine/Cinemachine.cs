// Stand-in for Cinemachine: a virtual camera and its Transposer body as components that keep values;
// nothing moves a camera.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        // The pipeline components sit on the camera's object or below it (the scene data puts them there).
        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => GetComponentInChildren<T>(true);
    }

    public abstract class CinemachineComponentBase : MonoBehaviour
    {
    }

    public class CinemachineTransposer : CinemachineComponentBase
    {
        public Vector3 m_FollowOffset = new Vector3(0f, 0f, -10f);
    }
}
