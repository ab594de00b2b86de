/*
 * The player's first entry enables a group of traffic objects and paints the car body a random
 * colour from the list.
 */
using UnityEngine;

public class TrafficSpawner : MonoBehaviour {
public Color[] color;
public MeshRenderer carBody;
public GameObject[] objectsToEnable;

	void OnTriggerEnter(Collider other) {
		string tag = other.gameObject.tag;
		
		if (tag == "Player") {
			
			SpawnTrafficObjects();
		}
	}

	void SpawnTrafficObjects() {
		// Disabling the collider stops later entries from spawning again.
		GetComponent<BoxCollider>().enabled = false;

		foreach(GameObject GO in objectsToEnable) {
			GO.SetActive(true);
		}

		// The int overload excludes the upper bound, so any entry in color can be chosen.
		int randomColorIndex = UnityEngine.Random.Range(0, color.Length);
		carBody.material.color = color[randomColorIndex];
	}
}
