using UnityEngine;

namespace ChooChoo
{
    /// <summary>
    /// Scene singleton of the camera rig: CameraTarget follows the train, and of Views (one per
    /// CameraPosition, in enum order) only the chosen one is active.
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        public static CameraController Instance;

        public CameraTarget CameraTarget;
        public GameObject[] Views = { };

        private void Awake()
        {
            Instance = this;
        }

        public void SetCameraPositiion(CameraPosition position)
        {
            for (int i = 0; i < Views.Length; i++)
                Views[i].SetActive(i == (int)position);
        }

        public void SetTransformToFollow(Transform target)
        {
            CameraTarget.ToFollow = target;
        }
    }
}
