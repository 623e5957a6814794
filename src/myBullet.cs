using UnityEngine;

/// <summary>
/// The bullet prefab fired by myCar: flies forward and destroys the target car that it hits.
/// </summary>
public class myBullet : MonoBehaviour {

	public float speed = 100f;

	// Update is called once per frame
	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider other) {
		// Matches by object name, so each target car must be named exactly "targetCar".
		if (other.gameObject.name == "targetCar") {
			myPlayController.no_of_cars--;
			Destroy (other.gameObject);
			Destroy (gameObject);
		}
	}
}
