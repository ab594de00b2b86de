/*
 * When a Player-tagged collider enters, hides this trigger's mesh, shows the blackout, disables
 * car control and freezes the car, then places and enables the drop animation.
 */
using UnityEngine;

public class DropTrigger : MonoBehaviour
{
    public GameObject dropAnim; 
    public GameObject blackout;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            GetComponent<MeshRenderer>().enabled = false;
            blackout.SetActive(true);

            other.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
            // Freezing every position axis and rotation holds the car still while the drop
            // animation runs.
            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY
                | RigidbodyConstraints.FreezePositionX
                | RigidbodyConstraints.FreezePositionZ
                | RigidbodyConstraints.FreezeRotation;
            // The animation is moved before activation, so its OnEnable sequence begins at the
            // car's position.
            dropAnim.transform.position = other.transform.position;
            dropAnim.SetActive(true);
        }
    }
}
