/*
 * Deactivates this tree when a collider tagged Building enters its trigger, so trees overlapping a
 * building disappear.
 */
using UnityEngine;

public class TreeDestruction : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Building"))
        {
            gameObject.SetActive(false);
        }
    }
}
