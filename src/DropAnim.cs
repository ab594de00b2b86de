/*
 * Each time it is enabled, hides the car camera and map, waits five seconds, then restores only
 * the camera, reports level completion through GameManager and switches itself off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropAnim : MonoBehaviour
{
    public GameObject RCCCam;
    public GameObject map;
    private void OnEnable()
    {
        RCCCam.SetActive(false);
        map.SetActive(false);

        StartCoroutine(DropWait());
    }

    IEnumerator DropWait()
    {
        yield return new WaitForSeconds(5);
        RCCCam.SetActive(true);
        GameManager.instance.LevelComplete();
        gameObject.SetActive(false);
    }
}
