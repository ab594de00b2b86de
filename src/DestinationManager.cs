/*
 * Ends the level when an object with the configured Tag reaches the destination. A trigger hit
 * switches to the destination camera, shows fireworks and plays completion sounds. One second
 * later it makes the object's Rigidbody kinematic, and after seven seconds it calls LevelComplete.
 * A solid collision calls LevelComplete at once.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{
    GameManager mGameManager;
    Rigidbody playerRigidbody;
    public GameObject fireWorks;
    public GameObject carCamra;
    public GameObject DestinationCamra;
    public string Tag;

    private void Awake()
    {
        fireWorks.SetActive(false);
        DestinationCamra.SetActive(false);
    }

    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
    }
    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter"+ col.gameObject.name);
            mGameManager.LevelComplete();
        }
    }

    void gameComplete()
    {
        mGameManager.LevelComplete();
    }

    void showFireWorks()
    {
        DestinationCamra.SetActive(true);
        carCamra.SetActive(false);
        fireWorks.SetActive(true);
        mGameManager.playLevelCompleteSounds();
    }
    void stopTheTruck()
    {
        playerRigidbody.isKinematic = true;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the triggerEnter" + col.gameObject.name);
            showFireWorks();
            playerRigidbody = col.gameObject.transform.GetComponent<Rigidbody>();
            // stopTheTruck reads playerRigidbody, so it must be assigned before this delayed call
            // runs.
            Invoke("stopTheTruck", 1);
            Invoke("gameComplete", 7);
        }
    }
}
