/*
 * Each frame, this object moves toward a point yOffset below target, by at most speed times the
 * frame time.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public Transform target;
    public float speed;
    public float yOffset;
    private Vector3 offset;


    void Update()
    {
        float step = speed * Time.deltaTime; // calculate distance to move

        offset = new Vector3(target.position.x, target.position.y - yOffset, target.position.z);

        transform.position = Vector3.MoveTowards(transform.position, offset, step);
    }
}
