/*
 * Feeds throttle and brake to the attached RCC_CarControllerV3 every frame, stopping the car when
 * something is close ahead.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

	private RCC_CarControllerV3 controller;
	public Transform raycastPoint;
	Ray myRay;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
		controller = GetComponent<RCC_CarControllerV3> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		// A hit within 2.5 units along raycastPoint's forward gives full brake and no gas;
		// otherwise half gas.
		if (Physics.Raycast(raycastPoint.position, raycastPoint.forward, out hit, 2.5f)) {
			controller.brakeInput = 1;
			controller.gasInput = 0;
		} else {
			controller.brakeInput = 0;
			controller.gasInput = 0.5f;
		}
		Debug.DrawRay(raycastPoint.position, raycastPoint.forward * 2.5f);
		
	}
}
