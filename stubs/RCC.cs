// Stand-in for the car controller asset-store package: no driving and no camera work, only the
// fields and the call that the game's scripts use.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float gasInput, brakeInput;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
    public void SetPlayerCar(GameObject player) { playerCar = player; }
}
