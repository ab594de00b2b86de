/*
 * Keeps only the truck picked in the garage and destroys the others. It then switches driving
 * control and the follow camera on or off for that truck.
 */
using UnityEngine;

public class TruckSwitchManager : MonoBehaviour
{
    /// <summary>
    /// Set by vehicleLockManager.playGame before the level loads.
    /// </summary>
    public static int SELECTED_TRUCK = 0;
    public GameObject CarCam;

    public GameObject[] playerCars;

    private GameObject PlayerMain;

    // Use this for initialization
    void Start()
    {
        switchManager();
        // PlayerMain is set after the others are destroyed, so EnableControls and DisableControls
        // need Start to have run first.
        PlayerMain = playerCars[SELECTED_TRUCK];
    }

    public void switchManager()
    {
        for (int i = 0; i < playerCars.Length; i++)
        {
            if (i == SELECTED_TRUCK)
            {
                playerCars[i].SetActive(true);
            }
            else
            {
                Destroy(playerCars[i]);
            }
        }
    }

    public void EnableControls()
    {
        PlayerMain.GetComponent<RCC_CarControllerV3>().canControl = true;
        CarCam.SetActive(true);
        CarCam.GetComponent<RCC_Camera>().SetPlayerCar(PlayerMain);
    }

    public void DisableControls()
    {
        CarCam.SetActive(false);
        PlayerMain.GetComponent<RCC_CarControllerV3>().canControl = false;
    }
}
