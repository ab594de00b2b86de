/*
 * Component that caches its GameObject's Button in Start and holds a game id and placement id.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Advertisements;



/// <summary>
/// Unity adds a Button when this component is attached, so GetComponent in Start finds one.
/// </summary>
[RequireComponent(typeof (Button))]

public class UnityAdsButton : MonoBehaviour

{
	Button m_Button;

	string gameId = "YOUR_GAME_ID";

	public string placementId = "rewardedVideo"; 



	void Start ()

	{

		m_Button = GetComponent <Button> ();

	}



	void Update ()

	{

	}
}
