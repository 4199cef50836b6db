/*
 * Restores the Awake-time world rotation in LateUpdate, undoing earlier rotation changes that
 * frame.
 */
using UnityEngine;

public class RotationFix : MonoBehaviour
{
    Quaternion rotation;
    void Awake()
    {
        rotation = transform.rotation;
    }

    void LateUpdate()
    {
        transform.rotation = rotation;
    }
}
