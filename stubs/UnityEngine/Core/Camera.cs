// Stand-in for UnityEngine.Camera: kept values; nothing is rendered.

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private Matrix4x4? culling;

        public Matrix4x4 worldToCameraMatrix =>
            Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix;

        public Matrix4x4 cullingMatrix
        {
            // Until set, this gives identity, not Unity's default of the projection matrix times
            // worldToCameraMatrix.
            get => culling ?? Matrix4x4.identity;
            set => culling = value;
        }

        public void ResetCullingMatrix() => culling = null;
    }
}
