/*
 * Destroys any object whose collider leaves this object's trigger volume.
 */
using UnityEngine;

public class Boundari : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        Destroy(other.gameObject);
    }
}
