/*
 * Counts the level's time down while the static isTimerPaused is false. It shows the remaining
 * time as HH:MM:SS and calls timesUpNow at zero. The start value comes from mGameSim.levelTimes
 * for the current level. levelTime keeps that start value for the star rating.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeManager : MonoBehaviour
{
    public GameSimStudio mGameSim;
    public GameManager mGameManager;
    public Text timeText;
    /// <summary>
    /// Starts paused; GameManager resumes it once the objectives are dismissed.
    /// </summary>
    public static bool isTimerPaused = true;

    /// <summary>
    /// Static remaining seconds, overwritten in Awake for each level.
    /// </summary>
    public static float maxTime = 120f;

    private float levelTime;

    void Awake()
    {
        maxTime = mGameSim.levelTimes[PlayerPositionManager.currentLevel];
        levelTime = maxTime;
    }

    // Use this for initialization
    void Start()
    {

    }

    public void updatePlayerCash(int cashEarnd)
    {
        PlayerPrefs.SetInt("Cash", cashEarnd);
    }

    public void setPlayerCash()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!isTimerPaused)
        {
            maxTime -= Time.deltaTime;
            timeText.text = timeFormater(maxTime);
            if (maxTime <= 0)
            {
                // timesUpNow sets isTimerPaused, so this branch runs once.
                mGameManager.timesUpNow();
                timeText.text = "Time's UP";
            }
        }
    }

    public int givingStars()
    {
        int starsEarned = 0;
        // With 120 s: 70 s left earns 3 stars, 40 s earns 2 and 15 s earns 1. The 2-star band
        // needs more than 20 s left.
        if (maxTime > levelTime / 2)
        {
            starsEarned = 3;
        }
        else if (maxTime <= levelTime / 2 && maxTime > 20)
        {
            starsEarned = 2;
        }
        else
        {
            starsEarned = 1;
        }
        return starsEarned;
    }

    string timeFormater(float time)
    {
        TimeSpan timer = TimeSpan.FromSeconds(time);
        // For example, 125.7 s is shown as 00:02:05.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", timer.Hours, timer.Minutes, timer.Seconds);
    }
}
