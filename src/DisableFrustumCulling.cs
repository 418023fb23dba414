/*
 * Before each cull, replaces the camera's culling matrix with a huge orthographic box so that
 * almost nothing is frustum culled; disabling the component restores the normal matrix.
 */
using UnityEngine;

public class DisableFrustumCulling : MonoBehaviour {

    Camera cam;
    void Awake () {
       cam =  gameObject.GetComponent<Camera>();
    }
    void OnPreCull() {
        cam.cullingMatrix = Matrix4x4.Ortho(-99999, 99999, -99999, 99999, 0.001f, 99999) * Matrix4x4.Translate(Vector3.forward * -99999 / 2) * cam.worldToCameraMatrix;
    }

    private void OnDisable() {
        cam.ResetCullingMatrix();
    }
}
