/*
 * Each time its object is enabled, it hides the camera, minimap canvas and UI canvases, waits six
 * seconds, then restores them and releases the player's car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PickupAnim : MonoBehaviour
{
    public GameObject RCCCam;
    public GameObject map;
    public GameObject uiCanvas;
    public GameObject RCCCanvas;

    /// <summary>
    /// SetPlayer must assign this before the object is enabled, because PickupWait reads it after
    /// the wait.
    /// </summary>
    public GameObject Player;

    private void OnEnable()
    {
        RCCCam.SetActive(false);
        map.GetComponentInChildren<Canvas>().enabled = false;
        uiCanvas.SetActive(false);
        RCCCanvas.SetActive(false);
        StartCoroutine(PickupWait());
    }
    IEnumerator PickupWait()
    {
        yield return new WaitForSeconds(6);
        RCCCam.SetActive(true);
        map.GetComponentInChildren<Canvas>().enabled = true;
        uiCanvas.SetActive(true);
        RCCCanvas.SetActive(true);

        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        Player.GetComponent<RCC_CarControllerV3>().canControl = true;
        // Deactivating here means the next SetActive(true) reruns OnEnable and the whole sequence.
        gameObject.SetActive(false);
    }

    public void SetPlayer(GameObject player)
    {
        Player = player;
    }
}
