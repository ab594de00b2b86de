/*
 * Calls GameManager.instance.LevelFailed when a collider tagged "cargo" enters this trigger.
 */
using UnityEngine;

public class CargoFallChecker : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "cargo")
        {
            GameManager.instance.LevelFailed();
        }
    }
}
