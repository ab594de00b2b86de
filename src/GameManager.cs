/*
 * Runs one level's session: it hides every menu on load, shows the level's objective and keeps the
 * countdown paused until the player dismisses it. It then reacts to pause, time-out, failure and
 * completion by opening the matching menu, nearly freezing scaled time, pausing the static
 * TimeManager timer and requesting ads. Level progress lives in PlayerPrefs. Completion adds a
 * random cash reward and sets the unlock key of the following level. The static
 * PlayerPositionManager.currentLevel picks both the objective text and the key to unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Only the first GameManager to wake is stored here; any later one leaves it unchanged. Other
    /// scripts reach the session through this field.
    /// </summary>
    public static GameManager instance;
    public GameSimStudio mGameSim;
    public AudioSource mAudioSource;
    public AudioClip bgMusic;
    public AudioClip levelCompleteSound;
    public TimeManager mTimeManager;
    public PlayerPositionManager mPlayerPosManager;

    public Text cashEarn;
    public GameObject pauseMenu;
    public GameObject levelFailedMenu, levelCompleteMenu;
    public GameObject timesUp;
    public GameObject objectiveMenu;
    public Text objText;

    private void Awake()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here. Otherwise a
        // level entered after a pause or a finish would start nearly frozen.
        if (instance == null)
        {
            instance = this;
        }

        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);

        objectiveSetter(PlayerPositionManager.currentLevel);
    }

    private void ShowBanner()
    {
        AdManager.instance.showBanner();
    }

    void ShowInit()
    {
        AdManager.instance.show();
    }

    void Start()
    {
        // Showing objectives first keeps the timer paused until readForGame or hideObjective runs.
        showObjectives();
        mAudioSource.clip = bgMusic;
        mAudioSource.Play();
    }

	public void showObjectives(){
        // A tiny nonzero scale nearly stops scaled time without setting it to zero. The pause,
        // time-out, failure and completion handlers use the same value.
        Time.timeScale = 0.000001f;
		objectiveMenu.SetActive(true);
		TimeManager.isTimerPaused = true;
	}
    /// <summary>
    /// Restores normal time and resumes the countdown through hideObjective.
    /// </summary>
    public void readForGame()
    {
        Time.timeScale = 1;
        hideObjective();
    }
	public void hideObjective(){
		objectiveMenu.SetActive(false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}

    public void pauseGame()
    {
        ShowInit();
        pauseMenu.SetActive(true);
        Time.timeScale = 0.000001f;
        TimeManager.isTimerPaused = true;
    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }

    public void restartGame()
    {
        Application.LoadLevel("loading");
    }

    public void timesUpNow()
    {
        timesUp.SetActive(true);
        TimeManager.isTimerPaused = true;
        Time.timeScale = 0.000001f;
        ShowInit();
        // Both ads are requested in turn. A rewarded video plays only when the "video" placement
        // is ready.
        ShowRewardedAd();
    }

    public void LevelFailed()
    {
        levelFailedMenu.SetActive(true);
        TimeManager.isTimerPaused = true;
        Time.timeScale = 0.000001f;
        ShowInit();
        ShowRewardedAd();
    }

    public void LevelComplete()
    {
        ShowInit();
        levelCompleteMenu.SetActive(true);

        //Random Cash Rewards
        int[] cashRewards = { 1000, 1500, 2000 };
        PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash") + cashRewards[Random.Range(0, cashRewards.Length)]);
        // Marks the next level as unlocked, so that progress is saved even when the player leaves
        // without pressing next.
        unlockLevels(PlayerPositionManager.currentLevel);
        Time.timeScale = 0.000001f;
        TimeManager.isTimerPaused = true;

        ShowRewardedAd();
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }

    }

    public void playLevelCompleteSounds()
    {
        mAudioSource.clip = levelCompleteSound;
        mAudioSource.Play();
    }

    void objectiveSetter(int number)
    {
        // Level numbers 0 to 9 map to the same index in levelObjectives; any other number leaves
        // objText unchanged.
        switch (number)
        {
            case 0:
                objText.text = mGameSim.levelObjectives[0];
                break;
            case 1:
                objText.text = mGameSim.levelObjectives[1];
                break;
            case 2:
                objText.text = mGameSim.levelObjectives[2];
                break;
            case 3:
                objText.text = mGameSim.levelObjectives[3];
                break;
			case 4:
                objText.text = mGameSim.levelObjectives[4];
                break;
            case 5:
                objText.text = mGameSim.levelObjectives[5];
                break;
			case 6:
                objText.text = mGameSim.levelObjectives[6];
                break;
			case 7:
                objText.text = mGameSim.levelObjectives[7];
                break;
			case 8:
                objText.text = mGameSim.levelObjectives[8];
                break;
			case 9:
                objText.text = mGameSim.levelObjectives[9];
                break;
        }
    }

    void unlockLevels(int number)
    {
        // Case n unlocks level n+1. For example, finishing level 0 sets "levelTwo" to 1. Level 9
        // has no case, so nothing changes.
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
			case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
			case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
			case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
			case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;
			case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;
        }
    }

    public void nextLevel()
    {
        mTimeManager.setPlayerCash();
        Time.timeScale = 1;
        // Writing the same key a second time is harmless. Incrementing currentLevel before the
        // reload makes the "loading" scene start the next level.
        unlockLevels(PlayerPositionManager.currentLevel);
        PlayerPositionManager.currentLevel += 1;

        Application.LoadLevel("loading");
    }

    public void backToMain()
    {
        Application.LoadLevel(1);
        ShowRewardedAd();
    }
}
