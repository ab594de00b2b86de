using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Made in the first scene and kept across scene loads; the other scenes show their interstitial
/// and banner ads through instance.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager instance;
    public string gameId = "YOUR_GAME_ID";
    public bool testMode = true;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize(gameId, testMode);
    }

    public void show()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }

    public void showBanner()
    {
        Advertisement.Banner.Show("banner");
    }
}
