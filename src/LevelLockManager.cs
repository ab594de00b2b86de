/*
 * Builds the level-select screen from nine PlayerPrefs unlock flags. Awake reads them, Start
 * copies them into levelLocks, and lockUnlock enables or disables buttons 1 to 9 while counting
 * the unlocked ones. A finished rewarded ad unlocks the level at position howManyUnlockedlevels
 * and reloads the scene so the buttons are rebuilt. Buttons also start a level or scroll the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelLockManager : MonoBehaviour
{

	private int levelTwo, levelThere,levelFour,levelFive,levelSix,levelSeven,levelEight,levelNine,levelTen;
	/// <summary>
	/// Index i holds the flag for the level shown on buttons[i+1]; 0 means locked.
	/// </summary>
	private int[] levelLocks = new int[9];
	public Scrollbar moveSlider;
	public float moveValue = 0.12f;
	public GameObject[] buttons;
	private int howManyUnlockedlevels;

	void Awake()
	{
		levelTwo = PlayerPrefs.GetInt("levelTwo",0);
		levelThere = PlayerPrefs.GetInt("levelThere",0);
		levelFour = PlayerPrefs.GetInt("levelFour",0);
		levelFive = PlayerPrefs.GetInt("levelFive",0);
		levelSix = PlayerPrefs.GetInt("levelSix",0);
		levelSeven = PlayerPrefs.GetInt("levelSeven",0);
		levelEight = PlayerPrefs.GetInt("levelEight",0);
		levelNine = PlayerPrefs.GetInt("levelNine",0);
		levelTen = PlayerPrefs.GetInt("levelTen",0);
	}

	void Start()
	{
		levelLocks[0] = levelTwo;
		levelLocks[1] = levelThere;
		levelLocks[2] = levelFour;
		levelLocks[3] = levelFive;
		levelLocks[4] = levelSix;
		levelLocks[5] = levelSeven;
		levelLocks[6] = levelEight;
		levelLocks[7] = levelNine;
		levelLocks[8] = levelTen;
		lockUnlock();
	}

	void lockUnlock()
	{

		// buttons[0] is never touched here, so the first level keeps its scene state. buttons
		// needs at least ten entries.
		for (int i = 0; i < levelLocks.Length; i++)
		{
			int num = levelLocks[i];
			if (num == 0)
			{
				Debug.Log("value of num is now  " + num);
				buttons[i + 1].transform.GetComponent<Button>().interactable = false;
				// A locked level's button becomes non-interactable, and its first child is shown.
				buttons[i + 1].transform.GetChild(0).gameObject.SetActive(true);

			}
			else
			{
				buttons[i + 1].transform.GetComponent<Button>().interactable = true;
				howManyUnlockedlevels++;
			}
		}
	}
	public void startLevel(int levelNumber)
	{
		// The static level number survives the scene load and is read by the level's managers.
		PlayerPositionManager.currentLevel = levelNumber;
		Application.LoadLevel("loading");
	}
	public void backToMain()
	{
		Application.LoadLevel("startMenu");
		AdManager.instance.show();
	}
	public void backToShop()
	{
		// Loads the scene one build index before the current one.
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	void unlockLevels(int number)
    {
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
		// Reloading the current scene makes Awake read the updated flags again.
		Application.LoadLevel(Application.loadedLevel);
	}

	void Unlocklevel()
    {
		// The unlocked count is used as the next index. For example, with two unlocked levels,
		// case 2 sets "levelFour".
		unlockLevels(howManyUnlockedlevels);
    }

	public void ShowRewardedAd()
	{
		if (!Advertisement.IsReady("video"))
		{
			Debug.Log(string.Format("Ads not ready for placement '{0}'", "video"));
			return;
		}

		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show("video", options);
	}


	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				Unlocklevel();
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}

	public void moveLeft()
	{
		// The value is clamped to 0–1. For example, 0.05 minus 0.12 becomes 0.
		moveSlider.value -= moveValue;
		if (moveSlider.value <= 0)
		{
			moveSlider.value = 0;
		}
	}

	public void moveRight()
	{
		moveSlider.value += moveValue;
		if (moveSlider.value >= 1)
		{
			moveSlider.value = 1;
		}
	}
}
