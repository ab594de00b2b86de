/*
 * Destroys objectToDestroy when a collider with the configured tag enters this trigger.
 */
using UnityEngine;

public class TrafficDestroyer : MonoBehaviour
{
    public string tag;
    public GameObject objectToDestroy;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == tag)
        {

            Destroy(objectToDestroy);
        }
    }
}
