/*
 * Each frame, after all Update calls, places this object midway between two transforms.
 */
using UnityEngine;

public class MiddleFollower : MonoBehaviour
{
    public Transform o1;
    public Transform o2;
    private void LateUpdate()
    {
        transform.position = (o1.position + o2.position) / 2f;
    }
}
