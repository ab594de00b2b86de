/*
 * Menu-scene handlers: Start shows an ad and resets time scale, and the public methods open links,
 * load scenes by name, store a player name or quit.
 */
using UnityEngine;


public class SocailManager : MonoBehaviour
{

	void Awake()
	{

	}

	void Start()
	{
		AdManager.instance.show();
		Time.timeScale = 1;
	}

	void Update()
	{

	}

	public void openThisLink(string link)
	{
		Application.OpenURL(link);
	}

	public void gotoLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}
	public void getUserName()
	{
		string input = string.Empty;
		PlayerPrefs.SetString("playerName", input);
	}


	public void quitGame()
	{
		Application.Quit();
	}

	public void showRewardVideo()
	{

	}


}
