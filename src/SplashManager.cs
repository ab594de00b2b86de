/*
 * Shows the splash scene for five seconds, then loads "startMenu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{


    void Start()
    {
        Invoke("startGame", 5.0f);
    }

    void startGame()
    {
        SceneManager.LoadScene("startMenu");
    }

    void Update()
    {

    }
}
