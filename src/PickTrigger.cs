/*
 * When the player enters this trigger, it hides the marker, removes its minimap item and shows a
 * blackout. It then freezes the car, places the pickup object at the car's pose and enables the
 * drop point.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickTrigger : MonoBehaviour
{
    public GameObject dropPoint;
    public GameObject pickup;
    public GameObject blackout;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
             GetComponent<MeshRenderer>().enabled = false;
            // Disabling the collider stops this trigger from firing again on later entries.
            GetComponent<SphereCollider>().enabled = false;
            GetComponentInChildren<bl_MiniMapItem>().DestroyItem(true);
            blackout.SetActive(true);

            other.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
            // Freezing position and rotation holds the car still during the pickup sequence.
            // PickupAnim clears these constraints and restores control afterwards.
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
            pickup.GetComponent<PickupAnim>().SetPlayer(other.gameObject);
            Debug.Log(other.transform.name);
            pickup.transform.position = other.transform.position;
            pickup.transform.rotation = other.transform.rotation;
            pickup.SetActive(true);

            dropPoint.SetActive(true);
        }
    }
}
