// Stand-in for UnityEngine.Camera: kept values and plain perspective/orthographic point conversion
// over the fixed 1080x1920 screen; nothing is rendered.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private Matrix4x4? culling;

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var cam in FindObjectsOfType<Camera>())
                {
                    if (!cam.enabled)
                    {
                        continue;
                    }
                    if (cam.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                    first ??= cam;
                }
                return first;
            }
        }

        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FarClipPlane = 1000f;
        [SerializeField] private float m_Depth;
        [SerializeField] private Color m_BackgroundColor;

        public float fieldOfView
        {
            get => m_FieldOfView;
            set => m_FieldOfView = value;
        }

        public bool orthographic
        {
            get => m_Orthographic;
            set => m_Orthographic = value;
        }

        public float orthographicSize
        {
            get => m_OrthographicSize;
            set => m_OrthographicSize = value;
        }

        public float nearClipPlane
        {
            get => m_NearClipPlane;
            set => m_NearClipPlane = value;
        }

        public float farClipPlane
        {
            get => m_FarClipPlane;
            set => m_FarClipPlane = value;
        }

        public float depth
        {
            get => m_Depth;
            set => m_Depth = value;
        }

        public Color backgroundColor
        {
            get => m_BackgroundColor;
            set => m_BackgroundColor = value;
        }

        public int pixelWidth => Screen.width;

        public int pixelHeight => Screen.height;

        public float aspect => (float)Screen.width / Screen.height;

        public Matrix4x4 worldToCameraMatrix =>
            Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix;

        public Matrix4x4 cullingMatrix
        {
            get => culling ?? Matrix4x4.identity;
            set => culling = value;
        }

        public void ResetCullingMatrix() => culling = null;

        private float HalfHeight(float distance) =>
            orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0) * distance;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = HalfHeight(local.z);
            float halfW = halfH * aspect;
            float x = halfW == 0f ? 0f : (local.x / halfW * 0.5f + 0.5f) * Screen.width;
            float y = halfH == 0f ? 0f : (local.y / halfH * 0.5f + 0.5f) * Screen.height;
            return new Vector3(x, y, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfH = HalfHeight(position.z);
            float halfW = halfH * aspect;
            var local = new Vector3((position.x / Screen.width - 0.5f) * 2f * halfW, (position.y / Screen.height - 0.5f) * 2f * halfH, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
