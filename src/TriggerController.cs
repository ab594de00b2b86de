/*
 * Turns the player's contacts into level results: entering a "Finish" trigger completes the level,
 * and touching a "DeadZone" collider fails it. FreezeRigidbody locks or releases the body.
 */
using UnityEngine;

public class TriggerController : MonoBehaviour
{
    private Rigidbody m_Rigidbody;
    // Use this for initialization
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    private void OnTriggerEnter(Collider other)
    {
        string tag = other.gameObject.tag;

        if (tag == "Finish")
        {
            GameManager.instance.LevelComplete();
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        string collisionTag = other.gameObject.tag;
        if(collisionTag == "DeadZone"){
            GameManager.instance.LevelFailed();
        }
    }

    public void FreezeRigidbody(bool freeze)
    {
        if (freeze)
        {
            // Locks all three position axes and all three rotation axes.
            m_Rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        }
        else
        {
            // The object is detached from its parent before its constraints are cleared.
            transform.SetParent(null);
            m_Rigidbody.constraints = RigidbodyConstraints.None;
        }
    }
}
