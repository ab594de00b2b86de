/*
 * On each enable, fades the Image to transparent over three unscaled seconds, then deactivates the
 * object after 2.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Blackout : MonoBehaviour {

	private Image image;

	// Use this for initialization
	void Start () {
		image = GetComponent<Image>();
		
	}

	void OnEnable() {
		// Needed here since OnEnable runs before Start.
		image = GetComponent<Image>();
		image.CrossFadeAlpha(0.0f, 3.0f, true);
		StartCoroutine(wait());
	}

	IEnumerator wait() {
		yield return new WaitForSeconds(2.2f);
		gameObject.SetActive(false);
	}
}
