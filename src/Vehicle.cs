using UnityEngine;

/// <summary>
/// One vehicle of the shop. Name is also its PlayerPrefs key; the stats use a 0-100 scale.
/// </summary>
[System.Serializable]
public class Vehicle
{
	public string Name;
	public GameObject CarObject;
	public int price;
	public int speed;
	public int power;
	public int handeling;
	public bool isLocked;
}
