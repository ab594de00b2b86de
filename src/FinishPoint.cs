/*
 * Calls GameManager.instance.LevelComplete when a collider tagged "Player" enters this trigger.
 */
using UnityEngine;

public class FinishPoint : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GameManager.instance.LevelComplete();
        }
    }
}
