/*
 * Reports a level failure when an object tagged "Player" enters this trigger.
 */
using UnityEngine;

public class PlayerFallChecker : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.instance.LevelFailed();
        }
    }
}
