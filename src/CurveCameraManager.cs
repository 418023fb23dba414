/*
 * Mirrors a Cinemachine virtual camera each time the train enters a tunnel: it negates the
 * camera's yaw and roll and flips the transposer's follow offset on x, so the view swaps sides.
 */
using ChooChoo;
using Cinemachine;

using UnityEngine;
using UnityEngine.Events;

public class CurveCameraManager : MonoBehaviour {
    [SerializeField] CinemachineVirtualCamera vCam;
    CinemachineTransposer transposer;
    
    void Awake () {
        // The handler is subscribed in Awake, but the transposer is fetched in Start, so a tunnel
        // entry is handled properly only after Start has run.
        Train.OnTunnelEnter += RotateCamera;
    }
    void Start () {
        transposer = vCam.GetCinemachineComponent<CinemachineTransposer>();
    }
    void RotateCamera () {
        var euler = vCam.transform.eulerAngles;
        euler.y *= -1; euler.z *= -1;
        vCam.transform.eulerAngles = euler;
        transposer.m_FollowOffset = new Vector3 (
            -transposer.m_FollowOffset.x,
            +transposer.m_FollowOffset.y,
            +transposer.m_FollowOffset.z
        );
    }
    void OnDestroy () {try {
        Train.OnTunnelEnter -= RotateCamera;
    } catch {}}
}
