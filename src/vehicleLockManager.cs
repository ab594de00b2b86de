/*
 * Drives the vehicle shop. Ownership of each car is a PlayerPrefs flag keyed by its Name. Awake
 * marks cars[0] as owned, shows the cash and sets each isLocked. changeDiscription shows only the
 * selected car with its price, stats and the play or buy button. Buying spends "Cash", sets the
 * flag and reloads the scene so the locks are read again. playGame passes the selected index to
 * TruckSwitchManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class vehicleLockManager : MonoBehaviour
{

	public GameObject outOfCash;
	public GameObject truckHolder;

	[Header("Text Fields")]
	public Text plyerCash;
	public Text priceText;

	[Header("Button Fields")]
	public GameObject buyBTN;
	public GameObject playBTN;
	public GameObject priceTextHolder;

	[Header("Slilder from Description")]
	public Slider speedSlider;
	public Slider powerSlider;
	public Slider handlingSlider;

	public Vehicle[] cars;
	/// <summary>
	/// Selected car; it starts at 0 and wraps at both ends.
	/// </summary>
	private int index;
	private int currentCarPrice;
	public string levelName;

	void Awake()
	{
		PlayerPrefs.SetInt(cars[0].Name, 1);
		Time.timeScale = 1;
		plyerCash.text = "" + PlayerPrefs.GetInt("Cash");
		outOfCash.SetActive(false);
		checkforCarLock();
	}

	// Use this for initialization
	void Start()
	{
		changeDiscription(index);
	}

	void checkforCarLock()
	{
		for (int i = 0; i < cars.Length; i++)
		{
			// A missing key reads as 0, so any car never bought is locked.
			if (PlayerPrefs.GetInt(cars[i].Name) == 0)
			{
				cars[i].isLocked = true;
			}
			else
			{
				cars[i].isLocked = false;
			}
		}
	}

	public void changeDiscription(int number)
	{
		for (int i = 0; i < cars.Length; i++)
		{
			if (number == i)
			{
				cars[i].CarObject.SetActive(true);
				currentCarPrice = cars[i].price;
				priceText.text = "" + currentCarPrice;
				// Stats on a 0–100 scale fill the sliders. For example, a speed of 75 gives 0.75.
				speedSlider.value = cars[i].speed / 100f;
				powerSlider.value = cars[i].power / 100f;
				handlingSlider.value = cars[i].handeling / 100f;
				if (!cars[i].isLocked)
				{
					playBTN.SetActive(true);
					buyBTN.SetActive(false);
					priceTextHolder.SetActive(false);
				}
				else
				{
					playBTN.SetActive(false);
					buyBTN.SetActive(true);
					priceTextHolder.SetActive(true);
				}
			}
			else
			{
				cars[i].CarObject.SetActive(false);
			}
		}
	}

	public void playGame()
	{
		TruckSwitchManager.SELECTED_TRUCK = index;
		Application.LoadLevel(levelName);
	}

	public void buyVehicle()
	{
		Debug.Log("value of index is " + index);

		// With 800 cash and a price of 1000, the out-of-cash panel is shown instead.
		if (PlayerPrefs.GetInt("Cash") < currentCarPrice)
		{
			ShowOutOfCash();
		}
		else
		{
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - currentCarPrice);
			PlayerPrefs.SetInt(cars[index].Name, 1);
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public void moveLeft()
	{
		if (index <= 0)
		{
			// Stepping left from the first car jumps to the last.
			index = cars.Length - 1;
		}
		else
		{
			index--;
		}
		changeDiscription(index);
	}

	public void moveRight()
	{
		if (index >= cars.Length - 1)
		{
			index = 0;
		}
		else
		{
			index++;
		}
		changeDiscription(index);
	}

	void ShowOutOfCash()
	{
		truckHolder.SetActive(false);
		outOfCash.SetActive(true);
	}

	public void backToSelection()
	{
		truckHolder.SetActive(true);
		outOfCash.SetActive(false);
	}

	public void backToMain()
	{
		Application.LoadLevel("startMenu");
	}
}
