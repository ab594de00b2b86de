/*
 * Fails the level two seconds after a collider tagged Player enters this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Each Player entry starts its own coroutine, so repeated entries each call
            // LevelFailed.
            StartCoroutine(LevelFailedWait());
        }

    }
    private IEnumerator LevelFailedWait()
    {
        yield return new WaitForSeconds(2f);
        GameManager.instance.LevelFailed();
    }
}
